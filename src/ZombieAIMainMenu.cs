/*
 * Plays a locomotion clip every frame and tags the object "Zombie" on enable, but never moves it.
 * Its distance, speed and attack fields are not read in this class.
 */
using UnityEngine;

public class ZombieAIMainMenu : MonoBehaviour
{

    private Transform thisTransform;
    public float moveSpeed;
    public float rotationSpeed;

    public float distance;
    public float attackRange;
    public float Stop;
    public bool isWalk;
    public bool isShamble;
    public bool isCrawl;
    public bool leftAttack;
    public bool rightAttack;
    private GameManagerScript GameManager;
    void OnEnable()
    {
        thisTransform = transform;
        gameObject.tag = "Zombie";
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        playAnimations();
    }

    void playAnimations()
    {
        // Flags are checked in order, so walk beats shamble and crawl; with none set nothing
        // plays.
        if (isWalk)
        {
            GetComponent<Animation>().Play("walk");
        }
        else if (isShamble)
        {
            GetComponent<Animation>().Play("shamble");
        }
        else if (isCrawl)
        {
            GetComponent<Animation>().Play("crawl");
        }
    }
}

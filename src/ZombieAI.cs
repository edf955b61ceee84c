/*
 * Moves a zombie toward a player each frame and attacks once in range, gated by the GameStart flag
 * of a GameManagerScript found on enable. OnEnable resets the died and sound flags and retags the
 * object "Zombie", so a re-enabled instance starts fresh. Beyond attackRange it plays a locomotion
 * clip, turns to face the player and moves forward; inside the range it plays an attack clip and
 * the attack sound.
 */
using UnityEngine;

public class ZombieAI : MonoBehaviour {

	public GameObject player;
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
    public bool isDied; 

    public bool isSound;

    public AudioClip attackSound;
    private GameManagerScript GameManager;
    void OnEnable() { 
        // The lookup needs an object named exactly "GameManager" with this component, because
        // Update reads GameStart from it every frame.
        GameManager = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        thisTransform = transform; 
        isDied = false;
        isSound = false;
        gameObject.tag = "Zombie";
    }

    // Use this for initialization 
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        distance = Vector3.Distance(thisTransform.position, player.transform.position);
        
        // A distance exactly equal to attackRange matches neither branch, so the zombie does
        // nothing for that frame.
        if(distance > attackRange && GameManager.GameStart) 
        {
            Debug.Log("Play Animation Fuction");
            playAnimations();

            thisTransform.LookAt(player.transform.position);
            thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(player.transform.position - thisTransform.position), rotationSpeed);
            // Scaling by deltaTime makes moveSpeed a distance per second along the facing
            // direction.
            thisTransform.position += thisTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (distance < attackRange)
        {
            if (leftAttack && GameManager.GameStart)
            {
                GetComponent<Animation>().Play("attack2");
            }
            else if (rightAttack && GameManager.GameStart)
            {
                Debug.Log("Fat Attack Fuction");
                GetComponent<Animation>().Play("attack1");
            }
            // The sound plays at most once per enable, since only OnEnable clears isSound, and
            // unlike the attack clips this does not check GameStart.
            if(!isSound){
                if (attackSound)
                {
                    playAttackSound();
                }
                // The flag is set even when no clip is assigned, so a clip added later waits for
                // the next enable.
                isSound = true;
            }
        }
	}

    void playAnimations()
    {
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
    void playAttackSound()
    {
        GetComponent<AudioSource>().clip = attackSound;
        // A spatialBlend of 1 makes the clip fully 3D, fading with distance beyond 5 units.
        GetComponent<AudioSource>().spatialBlend = 1.0f;
        GetComponent<AudioSource>().minDistance = 5.0f;

        GetComponent<AudioSource>().Play();

    }
   
}

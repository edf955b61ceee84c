using UnityEngine;

/// <summary>
/// Update is empty, so Enemies must be called from elsewhere to move the object.
/// </summary>
public class CarMoveScript : MonoBehaviour
{
    public GameObject[] ArrMovePoints;
    public int moveIndex;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Enemies()
    {
            Debug.Log("Index Check" + moveIndex);
            float distanceRemaining = (ArrMovePoints[moveIndex].transform.position - transform.position).magnitude;


        // The car moves and turns toward the current point until it is within 2 units of it;
        // moveIndex is never advanced here.
        if (distanceRemaining > 2.0f)
        {
            transform.position += transform.forward * 1.0f * Time.deltaTime;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(ArrMovePoints[moveIndex].transform.position - transform.position), 10 * Time.deltaTime);
        }
    }
}

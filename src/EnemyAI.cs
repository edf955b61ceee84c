/*
 * Moves an object along every active scene object named "point", visiting them in sibling-index
 * order. Start collects the points once into target and counts them in counter. Each frame the
 * object steps toward the current point and, on arrival, moves to the next one and destroys the
 * point it just reached. At the last point it plays an idle animation, stops its audio after a
 * delay and disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class EnemyAI : MonoBehaviour
{

    public GameObject[] target;
  	private int indexes;
    private int counter;
    GameObject chicken;
    public GameObject[] chickenPrefab;

    private float rotation=3.0f;
    public float speed = 1.7f;

    void Start()
    {
        FindPoints();
    }



    /// <summary>
    /// Re-enabling restarts the route from the first collected point.
    /// </summary>
    void OnEnable()
    {
        indexes = 0;
    }

    // Update is called once per frame
    void Update()
    {
		// With no points found, nothing moves.
		if(counter>0)
        {
            EnemiesBehaviour();
        }      
    }

    void FindPoints()
    {
        // Only active objects are returned. The target array must already be sized for every
        // "point", or the assignment below throws. The sort key is each object's index among its
        // own parent's children.
        GameObject[] arr = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        // The engine returns them in no set order, so they are put in scene (hierarchy) order.
        System.Array.Sort(arr, (a, b) => a.transform.GetSiblingIndex().CompareTo(b.transform.GetSiblingIndex()));
        foreach(GameObject g in arr)
        {
            if(g.name=="point")
            {
                target[counter] = g;
                counter++;
            }
        }
    }

    void EnemiesBehaviour()
    {
        float distanceRemaining = (target[indexes].transform.position - transform.position).magnitude;

        // From the fourth point on, the object also drives forward and turns toward the point, in
        // addition to the step below.
        if (indexes >= 3)
        {
            transform.position += transform.forward * 0.5f * Time.deltaTime;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[indexes].transform.position - transform.position), 10 * Time.deltaTime);
        }

        float step = speed * Time.deltaTime;
        // MoveTowards never passes the target, so the 0.01 arrival test can be met.
        transform.position = Vector3.MoveTowards(transform.position,target[indexes].transform.position, step);
      
        if(distanceRemaining < 0.01f)
        {
            // E.g. with 4 points, indexes moves 0→1→2→3 and stops at 3, where the final check
            // below takes over.
            if (indexes < counter-1)
            {
                indexes++;
                // Destroys the point just reached.
                Destroy(target[indexes - 1]);
            }
            Debug.Log(indexes);
        }

        // Once the last point is reached, the script stops; disabling it ends Update.
        if (counter-1 == indexes && (target[indexes].transform.position - transform.position).magnitude < 0.01f)
        {
            Debug.Log("Reached Destination");
            // Disabling the script does not stop this coroutine, so the audio still stops 1.5
            // seconds later.
            StartCoroutine("stopAudio");
            GetComponent<Animation>().Play("idle1");
            gameObject.GetComponent<EnemyAI>().enabled = false;
        }
    }

    IEnumerator stopAudio()
    {
        yield return new WaitForSeconds(1.5f);
        GetComponent<AudioSource>().Stop();
    }

}

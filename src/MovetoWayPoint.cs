/*
 * Moves this object around wayPoints in a loop at 3 units per second. It faces the current target
 * each frame, and when it is closer than Stop it moves on to the next point.
 */
using UnityEngine;

public class MovetoWayPoint : MonoBehaviour {
	public GameObject[] wayPoints;
	private Transform thisTransform;
	public float rotationSpeed = 3.0f;
	public float Stop;
	private int wayPointIndex;

	// Use this for initialization
	void Start () {
		thisTransform = transform;
		wayPointIndex = 0;
		rotationSpeed = 4;
	}
	
	// Update is called once per frame
	void Update () {


		float distance  = Vector3.Distance (thisTransform.position, wayPoints[wayPointIndex].transform.position);
		
		if (distance < Stop) {
			
			// Past the last waypoint the index wraps to the start. For example, with three points,
			// index 2 goes back to 0.
			if (wayPointIndex < wayPoints.Length - 1) {
				wayPointIndex++;
			} else {
				wayPointIndex = 0;
			}
			
			// LookAt aims forward at the new target before the move below, so the object heads
			// straight there.
			thisTransform.LookAt (wayPoints[wayPointIndex].transform.position);

			thisTransform.rotation = Quaternion.Slerp (thisTransform.rotation, Quaternion.LookRotation (wayPoints[wayPointIndex].transform.position - thisTransform.position), rotationSpeed);
			thisTransform.position += thisTransform.forward * 3 * Time.deltaTime;
		} else {
			
			thisTransform.LookAt (wayPoints[wayPointIndex].transform.position);
			thisTransform.rotation = Quaternion.Slerp (thisTransform.rotation, Quaternion.LookRotation (wayPoints[wayPointIndex].transform.position - thisTransform.position), rotationSpeed);
			thisTransform.position += thisTransform.forward * 3 * Time.deltaTime;
		}
	}
}

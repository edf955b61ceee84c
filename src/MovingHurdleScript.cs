/*
 * While CarOne is true, the object moves 0.5 along z every frame. A trigger hit by a "Cars" object
 * at z ≥ 480 clears CarOne, and the object then turns about world Y at 25° per second while its
 * yaw is at most 180.
 */
using UnityEngine;

public class MovingHurdleScript : MonoBehaviour 
{
	public bool CarOne, CarTwo;
	public float tiltAngle = 180f;

	// Use this for initialization
	void Start () 
	{
		CarOne = true;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CarOne  == true) 
		{	
			transform.position = new Vector3(transform.position.x,
			                                 transform.position.y, 
			                                 transform.position.z + 0.5f);

		} else if (CarOne == false) 
		{
			if(transform.rotation.eulerAngles.y <= 180)
			transform.Rotate (0, Time.deltaTime * 25, 0, Space.World);

		}

	}

	public void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Cars")
		{
			
			if(transform.position.z >= 480)
			{
				CarOne =false;
			}
		}
		
	}

}

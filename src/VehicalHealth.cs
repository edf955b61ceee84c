/*
 * Drains a fill-image health bar on each trigger entry, raises a shared static flag when it
 * empties and shifts its colour toward red below half.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicalHealth : MonoBehaviour {
    public Image HealthCube;
    public static bool isHealthDown;
    public Color green;
    public Color red;
    public float t = 0.0f;
	void Start () {
        isHealthDown = false;
        green = Color.green;
        red = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    void OnTriggerEnter(Collider other)
    {
        // At 0.006 per entry, a full bar empties after about 167 trigger entries.
        HealthCube.fillAmount -= 0.006f;
        Debug.Log("isTrigger");
        if (HealthCube.fillAmount <= 0)
        {
            isHealthDown = true;
        }
        else if (HealthCube.fillAmount <= 0.5f)
        {
            t += Time.deltaTime;
            HealthCube.color = Color.Lerp(green, red, t);
        }
    }
}

/*
 * Turns on-screen touch and UI button input into actions on the FPS controller and gun handler on
 * this GameObject. Awake caches both components, so Start can then equip the saved gun and set up
 * the aim touch area. Each frame, Update passes the drag direction to aiming, while named button
 * events and the zoom slider call their handlers.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
	private GunHanddle gunHanddle;		
	private FPSController FPSmotor;     
	private TouchScreenVal touchMove;
	private TouchScreenVal touchAim;
	private TouchScreenVal touchShoot;
	private TouchScreenVal touchZoom;
	public Touch touch;
	public Slider sliderZoom;

	private bool isZoom;
	private bool isShoot;
	public static bool zoomactive = false;
	private static bool zoomplus = false;
	

	void Start()
	{
		// GetInt returns 0 when "EquipeGun" was never saved.
		gunHanddle.SwitchGun(PlayerPrefs.GetInt("EquipeGun"));		// pegando o gun do menu e colocando aqui!
		isZoom = false;
		FPSmotor.Holdbreath (1f);
		zoomactive = false;
		zoomplus = false;
		isShoot = false;
		Application.targetFrameRate = 60;
		// On 1920x1080, the aim area spans x 422–1574 and y 216–1026.
		touchAim = new TouchScreenVal (new Rect (Screen.width * .22f, Screen.height * 0.2f, Screen.width * .6f, Screen.height * .75f));
	}
	void Awake()
	{
		FPSmotor = GetComponent<FPSController>();
		gunHanddle = GetComponent<GunHanddle>();		
	}
	

	// ################################################ UPDATE -> UPDATE ##########################################################
	void Update ()
	{
		Vector2 vAim = touchAim.OnDragDirection (true);
		FPSmotor.Aim (vAim);
	}


	// ################################################  INPUT -> INPUT  .  ##########################################################

	public void OnPointerDown(string btnName)
	{
		// ##############################  SHOOTIN
		if (btnName == "shoot") {
			gunHanddle.Shoot ();									
		}
		if (btnName == "breath") {
			// Holding breath sets 0, and release restores the value 1 from Start.
			FPSmotor.Holdbreath (0f);

		}

	}
	
	public void OnPointerUp(string btnName)
	{

		if (btnName == "breath") {
			FPSmotor.Holdbreath (1f);
			Debug.Log ("Hold breath");
		}
	}


		public void sliderInput(){
			gunHanddle.ZoomAdjust(sliderZoom.value );
		}
}

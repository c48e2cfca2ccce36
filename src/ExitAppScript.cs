using UnityEngine;

public class ExitAppScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Quit app when escape key pressed
		if (Input.GetKey (KeyCode.Escape)) {
			Debug.Log("Escape key pressed");
			quitApp();
		}
	}




	
	void quitApp()
	{
		// Ads are destroyed before quitting; this needs an active object named "Ads" with an
		// AdmobAds component.
		dispose ();
		Application.Quit();
	}



	void dispose()
	{
		GameObject ads = GameObject.Find ("Ads");
		AdmobAds adsScript = ads.GetComponent<AdmobAds>();
		adsScript.destroyAds();
	}


}

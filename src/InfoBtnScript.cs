/*
 * Opens the info window on click if it is not already showing.
 */
using UnityEngine;

public class InfoBtnScript : MonoBehaviour {
	private GameObject infoWindow;

	// Use this for initialization
	void Start () {
		// GameObject.Find ignores inactive objects, so this finds the window only if it is active
		// at Start; otherwise clicks only log.
		infoWindow = GameObject.Find ("InfoWindow");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown() {
		Debug.Log("info button pressed");
		if (infoWindow == null) {
			Debug.Log("infoWindow is null; cannot open");
			return;
		}

		if (!infoWindow.activeInHierarchy) {
			Debug.Log("opening infoWindow");
			infoWindow.SetActive(true);
		}
		else {
			Debug.Log("infoWindow is already open");
		}
	}
}

using UnityEngine;

public class CloseInfoWindow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	void OnMouseDown ()
	{
		// Hides the parent, so this must sit directly under the window it closes.
		transform.parent.gameObject.SetActive (false);
	}



}

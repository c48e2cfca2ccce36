using UnityEngine;

public class HideOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Runs in Start, so Awake and other setup on this object still happen before it is hidden.
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

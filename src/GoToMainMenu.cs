using UnityEngine;

public class GoToMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame while the key is held, so the load may be requested more
		// than once.
		if (Input.GetKey(KeyCode.Escape)) {
			Debug.Log("Escape key pressed");
			Application.LoadLevel("main_menu");
			return;
		}
	}
}

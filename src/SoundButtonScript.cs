/*
 * Toggles sound: each click flips Global.soundIsOn and saves it as 1 or 0, the form
 * LoadSavedValuesScript reads back with 1 as default. It then swaps the button sprite and pauses
 * or resumes the background music.
 */
using UnityEngine;

public class SoundButtonScript : MonoBehaviour {
	public Sprite onButton;
	public Sprite offButton;

	private BackgroundMusicScript bgMusicScript;

	// Use this for initialization
	void Start () {
		// Needs an active object named BackgroundMusic, which InstantiateOnceScript supplies by
		// renaming its instance.
		bgMusicScript = GameObject.Find("BackgroundMusic").GetComponent<BackgroundMusicScript>();

		if (Global.soundIsOn) {
			gameObject.GetComponent<SpriteRenderer>().sprite = onButton;
		}
		else {
			gameObject.GetComponent<SpriteRenderer>().sprite = offButton;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		if (Global.soundIsOn) {
			Debug.Log("turning sound off");
			Global.soundIsOn = false;
			PlayerPrefs.SetInt(Global.SOUND_IS_ON_PREFS_KEY, 0);
			gameObject.GetComponent<SpriteRenderer>().sprite = offButton;
			bgMusicScript.pause();
		}
		else {
			Debug.Log("turning sound on");
			Global.soundIsOn = true;
			PlayerPrefs.SetInt(Global.SOUND_IS_ON_PREFS_KEY, 1);
			gameObject.GetComponent<SpriteRenderer>().sprite = onButton;
			bgMusicScript.play();
		}
	}
}

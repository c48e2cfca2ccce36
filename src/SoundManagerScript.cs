/*
 * Plays sound effects through one AudioSource on an object that survives scene loads. mSounds must
 * follow the Sounds order, and nothing plays while sound is off.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {
	public enum Sounds {
		PICKUP = 0,
		PIZZA,
		PENALTY
	};

	public AudioClip[] mSounds;
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void play(Sounds s) {
		if (Global.soundIsOn) {
			// Setting a new clip replaces whatever is playing, so a new call cuts off the previous
			// sound.
			GetComponent<AudioSource>().clip = mSounds[(int) s];
			GetComponent<AudioSource>().Play();
		}
	}
}

/*
 * Creates the ads, sound manager and background music objects only when no object with that name
 * exists yet. Each instance is renamed because Instantiate appends "(Clone)", and a lookup on the
 * next scene load would otherwise miss it and make a duplicate.
 */
using UnityEngine;

public class InstantiateOnceScript : MonoBehaviour {
	public GameObject adsPrefab;
	public GameObject soundManagerPrefab;
	public GameObject backgroundMusicPrefab;

	void Awake() {
		if (GameObject.Find("Ads") == null) {
			GameObject adsObject = (GameObject) Instantiate(adsPrefab);
			adsObject.name = "Ads";
		}

		if (GameObject.Find("SoundManager") == null) {
			GameObject soundObject = (GameObject) Instantiate(soundManagerPrefab);
			soundObject.name = "SoundManager";
		}

		if (GameObject.Find("BackgroundMusic") == null) {
			GameObject bgObject = (GameObject) Instantiate(backgroundMusicPrefab);
			bgObject.name = "BackgroundMusic";
		}
	}
}

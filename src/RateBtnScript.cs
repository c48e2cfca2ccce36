/*
 * Shows itself only when Global.rateBtnVisible is set, uses an English or Japanese sprite by
 * system language, and opens the app's store page when clicked.
 */
using UnityEngine;

public class RateBtnScript : MonoBehaviour {
	public Sprite englishImg;
	public Sprite japaneseImg;
	
	// Use this for initialization
	void Start () {
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			gameObject.GetComponent<SpriteRenderer>().sprite = japaneseImg;
		}
		else {
			gameObject.GetComponent<SpriteRenderer>().sprite = englishImg;
		}
		
		if (Global.rateBtnVisible) {
			gameObject.SetActive(true);
		}
		else {
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		Application.OpenURL("market://details?id=com.solvavo.ripebanana");
	}
}

/*
 * On click, shares a store link through Android's share sheet. It builds an ACTION_SEND intent of
 * plain-text type, with a subject chosen by system language and the link as text. It then starts
 * that intent from Unity's current activity.
 */
using UnityEngine;

public class ShareAppBtnScript : MonoBehaviour {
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
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown() {
		Debug.Log("Share button mouse down");

		string subject = "Ripe Banana";
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			subject = "熟したバナナ";
		}

		string body = "http://play.google.com/store/apps/details?id=com.solvavo.ripebanana";

		using AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		using AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		
		// setAction, setType and putExtra return the intent itself, hence the AndroidJavaObject
		// type argument.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		
		using AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// The using declarations dispose these Java proxies when the method returns, after
		// startActivity.
		currentActivity.Call ("startActivity", intentObject);
	}
}

using UnityEngine;

/// <summary>
/// Opens the store search for the publisher's apps; the button image follows the system language.
/// </summary>
public class MoreAppsBtnScript : MonoBehaviour {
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

	void OnMouseDown () {
		Application.OpenURL("market://search?q=pub:SolvaVo");
	}
}

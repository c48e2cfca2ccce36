using UnityEngine;

public class BackgroundMusicScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void play()
	{
		// Starts only while Global.soundIsOn; pause below ignores the flag.
		if (Global.soundIsOn)
		{
			GetComponent<AudioSource>().Play ();		
		}
	}

	public void pause()
	{
		GetComponent<AudioSource>().Pause();		
	}


	

}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A reusable floating score that rises at 350 design units per second, stays opaque for 1.5 s,
/// then fades, and turns itself off once faded or past design y 1600.
/// </summary>
public class FloatingScoreScript : MonoBehaviour {
	
	const float speed = 350f;
	const float opaqueTime = 1.5f;
	const float fadeOutTime = 0.5f;
	
	bool moving;
	float solidTimer;
	float alphaRate;
	float yToKillWorld;
	float xDesign, yDesign;
	
	Color mGreen, mPink;
	
	GameObject bananaImage, clockImage, score;
	
	// Use this for initialization
	void Awake () {
		bananaImage = transform.Find ("FloatingScoreCanvas/FloatingScoreBananaImage").gameObject;
		clockImage = transform.Find ("FloatingScoreCanvas/FloatingScoreClockImage").gameObject;
		score = transform.Find ("FloatingScoreCanvas/FloatingScoreText").gameObject;
		
		moving = false;
		// Starts hidden, and spawn is the only place that shows it.
		gameObject.SetActive (false);
		
		yToKillWorld = MyUtils.getWorldPoint (0f, 1600f).y;
		// At 1 / 0.5 = 2 per second, alpha drops from 1 to 0 in fadeOutTime.
		alphaRate = 1.0f / fadeOutTime;
		
		mGreen = new Color((42.0f / 255.0f), 1.0f, (128.0f / 255.0f), 1.0f);
		mPink = new Color(1.0f, (97.0f / 255.0f), (171.0f / 255.0f), 1.0f);
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
		
		// this function will update the position of the floating score
		// it will update the position in the y direction only
		// x position has to be fixed
		
		if (moving)
		{
			// update ypos
			float dy = speed * Time.deltaTime;
			// Position is tracked in design units, so the rise speed is the same on any screen
			// size; x stays where it was spawned.
			yDesign += dy;
			
			// convert back to a world point
			float ypos = MyUtils.getWorldPoint(xDesign, yDesign).y;
			transform.position = new Vector3 (transform.position.x, ypos, transform.position.z);
			
			// fade out
			if (solidTimer <= 0)
			{
				// The text's alpha drives all three renderers, so they always fade together.
				float currAlpha = score.GetComponent<CanvasRenderer>().GetAlpha ();
				float delta = alphaRate * Time.deltaTime;
				float newAlpha = currAlpha - delta;
				
				bananaImage.GetComponent<CanvasRenderer>().SetAlpha (newAlpha);
				clockImage.GetComponent<CanvasRenderer>().SetAlpha (newAlpha);
				score.GetComponent<CanvasRenderer>().SetAlpha (newAlpha);
			}
			else
			{
				solidTimer -= Time.deltaTime;
			}
			
			
			// kill object once it moves out of visible screen
			bool yBeyondScreen = transform.position.y >= yToKillWorld;
			// Alpha can overshoot below zero by one frame's step before this check hides the
			// object.
			bool alphaBeyondRange = score.GetComponent<CanvasRenderer>().GetAlpha () <= 0;
			
			if (yBeyondScreen)
			{
				Debug.Log ("Floating score moved beyond screen");
			}
			if (alphaBeyondRange)
			{
				Debug.Log ("Floating score faded out");
			}
			
			if (yBeyondScreen || alphaBeyondRange)
			{
				moving = false;
				gameObject.SetActive (false);
				Debug.Log ("Floating score deactivated");
			}
		}
		
	}
	
	
	public void spawn(bool useBanana, int numToDisplay, float xInDesignCoords, float yInDesignCoords)
	{
		// Resets alpha and the opaque timer so a reused instance starts fully visible.
		bananaImage.GetComponent<CanvasRenderer>().SetAlpha (1.0f);
		clockImage.GetComponent<CanvasRenderer>().SetAlpha (1.0f);
		score.GetComponent<CanvasRenderer>().SetAlpha (1.0f);
		solidTimer = opaqueTime;
		
		xDesign = xInDesignCoords;
		yDesign = yInDesignCoords;
		
		if (useBanana)
		{
			// show banana, hide clock
			bananaImage.SetActive (true);
			clockImage.SetActive (false);
			
			Text text = score.GetComponent<Text>();
			text.color = mGreen;
			text.text = "+" + numToDisplay;
		}
		else
		{
			// show clock, hide banana
			bananaImage.SetActive (false);
			clockImage.SetActive (true);
			
			// setup text
			// ToString already adds the minus sign; zero takes the green branch and shows "+0".
			if (numToDisplay < 0)
			{
				// show a pink text -- no need to append negative sign
				Text text = score.GetComponent<Text>();
				text.color = mPink;
				text.text = numToDisplay.ToString ();
			}
			else
			{
				// show a green text -- must append positive sign
				Text text = score.GetComponent<Text>();
				text.color = mGreen;
				text.text = "+" + numToDisplay;
			}
		}
		
		// initialize position
		transform.position = MyUtils.getWorldPoint (xInDesignCoords, yInDesignCoords);
		
		// activate and get this party started
		gameObject.SetActive (true);
		moving = true;
	}
	
	
	
	
}

/*
 * A pooled sprite that rises from a spawn point and then disappears. spawn resets its alpha, timer
 * and position and activates it. Update moves it up in design units, keeps it opaque for a second
 * and then fades it. Once it is off the top of the screen or fully transparent, Update deactivates
 * it, which returns it to its pool.
 */
using UnityEngine;

public class MonkeyScript : MonoBehaviour {
	/// <summary>
	/// Design units per second; at 220 it climbs about 330 units in the 1.5 seconds before it has
	/// fully faded.
	/// </summary>
	private const float speed = 220f;
	private const float opaqueTime = 1.0f;
	private const float fadeOutTime = 0.5f;

	private Sprite[] monkeySprites;
	public float spriteScale = 1f;

	private bool moving;

	private float solidTimer;
	private float alphaRate;
	
	private float monkeyHeightWorld;
	private float topOfScreenInWorld;
	private float xDesign;
	private float yDesign;

	// Use this for initialization
	void Awake () {
		monkeySprites = Resources.LoadAll<Sprite>("monkeys");
		setFrameIndex(0);

		transform.localScale = new Vector3(spriteScale, spriteScale, 1f);

		moving = false;

		// World y of the design screen's top edge, cached once here.
		topOfScreenInWorld = MyUtils.getWorldPoint(0, Global.DESIGN_SCREEN_HEIGHT).y;
		// Measured after the scale is set, so the height is in scaled world units, and before the
		// object is deactivated, as an inactive renderer has empty bounds.
		monkeyHeightWorld = GetComponent<Renderer>().bounds.max.y - GetComponent<Renderer>().bounds.min.y;
		gameObject.SetActive(false);

		// Alpha lost per second: 1 / 0.5 = 2, so opacity drops from 1 to 0 in half a second.
		alphaRate = 1.0f / fadeOutTime;
	}
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if (moving) {
			float moveDistance = speed * Time.deltaTime;
			// Position is kept in design units and converted each frame, so the speed follows the
			// design screen rather than world scale; x stays as spawned.
			yDesign += moveDistance;
			float newWorldPointY = MyUtils.getWorldPoint(xDesign, yDesign).y;
			transform.position = new Vector3(transform.position.x, newWorldPointY, transform.position.z);

			// The fade begins on the frame after solidTimer reaches zero; material gives this
			// renderer its own copy, so only this monkey fades.
			if (solidTimer <= 0) {
				Color currentColor = GetComponent<Renderer>().material.color;
				float deltaAlpha = alphaRate * Time.deltaTime;
				float newAlpha = currentColor.a - deltaAlpha;
				Color newColor = new Color(currentColor.r, currentColor.g, currentColor.b, newAlpha);
				GetComponent<Renderer>().material.color = newColor;
			}
			else {
				solidTimer -= Time.deltaTime;
			}
			
			// The centre must pass the top edge by half the monkey's height, so the sprite is
			// wholly off screen.
			bool isOffTopOfScreen = transform.position.y >= topOfScreenInWorld + (monkeyHeightWorld / 2f);
			bool isInvisible = GetComponent<Renderer>().material.color.a <= 0f;
			if (isOffTopOfScreen || isInvisible) {
				moving = false;
				gameObject.SetActive(false);
				Debug.Log("Monkey deactivated");
			}
		}
	}

	private void setFrameIndex(int frameIndex) {
		gameObject.GetComponent<SpriteRenderer>().sprite = monkeySprites[frameIndex];
	}
	
	private void setPosition(float xInDesignCoords, float yInDesignCoords) {
		transform.position = MyUtils.getWorldPoint(xInDesignCoords, yInDesignCoords);
	}

	public void spawn(int frameIndex, float xInDesignCoords, float yInDesignCoords) {
		// A reused pooled monkey still has the faded alpha from its last run, so alpha is reset
		// first.
		Color c = GetComponent<Renderer>().material.color;
		GetComponent<Renderer>().material.color = new Color(c.r, c.g, c.b, 1f);
		solidTimer = opaqueTime;
		
		xDesign = xInDesignCoords;
		yDesign = yInDesignCoords;
		
		setFrameIndex(frameIndex);
		setPosition(xInDesignCoords, yInDesignCoords);
		// Activated only after the sprite and position are set, so no frame shows it at its old
		// spot.
		gameObject.SetActive(true);
		moving = true;
	}
}

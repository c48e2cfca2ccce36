/*
 * A food item that ripens on a timer and spawns pooled effects at its design-space position.
 * startEvolving shows the object and arms a countdown for the current type. Update runs that
 * countdown each frame, and nextState either moves a banana one stage on (green, yellow, spotted,
 * brown) with a fresh timer or hides the object. The current type also picks the sprite, the
 * monkey frame and the floating time change. This class never writes xDesign and yDesign; every
 * spawn method passes them unchanged to the pooled objects.
 */
using UnityEngine;

public class FoodScript : MonoBehaviour {
	private const float GREEN_BANANA_TIME = 2f;
	private const float YELLOW_BANANA_TIME = 1.5f;
	private const float SPOTTED_BANANA_TIME = 1.5f;
	private const float BROWN_BANANA_TIME = 1.5f;
	private const float LEMON_TIME = 2f;
	private const float PIZZA_TIME = 1.5f;

	public enum FoodType {
		BANANA_GREEN,
		BANANA_YELLOW,
		BANANA_SPOTTED,
		BANANA_BROWN,
		LEMON,
		PIZZA
	};

	/// <summary>
	/// Indexed by FoodType value, so the food sheet needs at least six sprites; setFoodType reads
	/// element (int) type.
	/// </summary>
	private Sprite[] foodSprites;
	public float spriteScale = 1f;
	public float xDesign;
	public float yDesign;
	
	/// <summary>
	/// Change this only through setFoodType, so the sprite stays in step with the type.
	/// </summary>
	private FoodType mFoodType;
	
	private bool evolving;
	/// <summary>
	/// Seconds left in the current stage, reloaded by setEvolveTimer.
	/// </summary>
	private float evolveTimer;
	
	// prefabs
	public GameObject prefabMonkey;
	// object pools
	private GameObject mMonkeyPool;
	private GameObject mFloatingScorePool;
	private GameObject mStarParticleEmitterPool;
	private GameObject mHeartParticleEmitterPool;

	// Use this for initialization
	void Awake () {
		// Loaded before setFoodType, which indexes this array.
		foodSprites = Resources.LoadAll<Sprite>("food");
		setFoodType(FoodType.BANANA_GREEN);

		transform.localScale = new Vector3(spriteScale, spriteScale, 1f);

		evolving = false;
		// Starts hidden until startEvolving; while inactive, Update does not run at all.
		gameObject.SetActive(false);

		// find pools
		mMonkeyPool = GameObject.Find("MonkeyPool");
		// GameObject.Find skips inactive objects, so each pool object must be active in the scene
		// when this Awake runs.
		mFloatingScorePool = GameObject.Find("FloatingScorePool");
		mStarParticleEmitterPool = GameObject.Find("StarParticleEmitterPool");
		mHeartParticleEmitterPool = GameObject.Find("HeartParticleEmitterPool");
	}
	
	// Use this for initialization
	void Start () { }
	
	// Update is called once per frame
	void Update () {
		if (evolving) {
			// Any overshoot past zero is dropped, because setEvolveTimer assigns a fresh value
			// rather than adding to the remainder.
			evolveTimer -= Time.deltaTime;
			// From green the stages last 2, 1.5, 1.5 and 1.5 seconds, so a green banana left alone
			// hides about 6.5 seconds after startEvolving.
			if (evolveTimer <= 0) {
				nextState();
			}
		}
	}

	public void spawnMonkey() {
		GameObject monkey = mMonkeyPool.GetComponent<ObjectPoolScript>().getPooledObject();
		// The food type's enum value doubles as the monkey frame index, e.g. LEMON (4) shows
		// monkey sprite 4.
		monkey.GetComponent<MonkeyScript>().spawn((int) mFoodType, xDesign, yDesign);
	}

	public void spawnParticles(bool heart) {
		GameObject emitter = null;
		if (heart) {
			emitter = mHeartParticleEmitterPool.GetComponent<ObjectPoolScript>().getPooledObject();
		}
		else {
			emitter = mStarParticleEmitterPool.GetComponent<ObjectPoolScript>().getPooledObject();
		}
		emitter.GetComponent<ParticleEmitterScript>().emit(xDesign, yDesign);
	}

	public void spawnFloatingScore() {
		// defaults
		bool isPositive = false;
		int timeChange = 0;

		switch(mFoodType) {
		// Only yellow is positive (+1); brown -5, lemon -3 and spotted -2 come from Global, and
		// pizza takes Global's 2 with isPositive left false.
		case FoodType.BANANA_YELLOW:
			isPositive = true;
			timeChange = 1;
			break;
		case FoodType.BANANA_BROWN:
			timeChange = Global.BROWN_BANANA_TIME_CHANGE;
			break;
		case FoodType.LEMON:
			timeChange = Global.LEMON_TIME_CHANGE;
			break;
		case FoodType.PIZZA:
			timeChange = Global.PIZZA_TIME_CHANGE;
			break;
		case FoodType.BANANA_SPOTTED:
			timeChange = Global.SPOTTED_BANANA_TIME_CHANGE;
			break;
		default:
			// do nothing, just use defaults
			break;
		}

		GameObject floatingScore = mFloatingScorePool.GetComponent<ObjectPoolScript>().getPooledObject();
		floatingScore.GetComponent<FloatingScoreScript>().spawn(isPositive, timeChange, xDesign, yDesign);
	}

	public bool isClicked(Vector3 mousePosition) {
		// Hidden food never counts as clicked.
		if (!gameObject.activeInHierarchy) return false;

		// Assigning to a Vector2 drops the depth, so only x and y are tested against the
		// renderer's world box, with its edges counting as hits.
		Vector2 mouseWorld = Camera.main.ScreenToWorldPoint(mousePosition);

		float left = GetComponent<Renderer>().bounds.min.x;
		float right = GetComponent<Renderer>().bounds.max.x;
		float top = GetComponent<Renderer>().bounds.max.y;
		float bottom = GetComponent<Renderer>().bounds.min.y;

		return (mouseWorld.x >= left && mouseWorld.x <= right &&
		        mouseWorld.y >= bottom && mouseWorld.y <= top);
	}

	public void setFoodType(FoodType pFoodType) {
		mFoodType = pFoodType;

		// update sprite
		gameObject.GetComponent<SpriteRenderer>().sprite = foodSprites[(int) mFoodType];
	}

	public FoodType getFoodType() {
		return mFoodType;
	}

	/// <summary>
	/// The timer length comes from whatever type is current, so call setFoodType first when
	/// starting from a non-green type.
	/// </summary>
	public void startEvolving() {
		evolving = true;
		gameObject.SetActive(true);
		setEvolveTimer();
	}

	/// <summary>
	/// Leaves mFoodType as it was, so a later startEvolving resumes from that type unless
	/// setFoodType is called first.
	/// </summary>
	public void stopEvolving() {
		gameObject.SetActive(false);
		evolving = false;
	}

	/// <summary>
	/// Stage length for mFoodType: 2 seconds for green bananas and lemons, 1.5 for the rest.
	/// </summary>
	private void setEvolveTimer() {
		switch(mFoodType) {
		case FoodType.BANANA_GREEN:
			evolveTimer = GREEN_BANANA_TIME;
			break;
		case FoodType.BANANA_YELLOW:
			evolveTimer = YELLOW_BANANA_TIME;
			break;
		case FoodType.BANANA_SPOTTED:
			evolveTimer = SPOTTED_BANANA_TIME;
			break;
		case FoodType.BANANA_BROWN:
			evolveTimer = BROWN_BANANA_TIME;
			break;
		case FoodType.LEMON:
			evolveTimer = LEMON_TIME;
			break;
		case FoodType.PIZZA:
			evolveTimer = PIZZA_TIME;
			break;
		default:
			// if it's here, then something's wrong
			// use green banana time anyways for now
			evolveTimer = GREEN_BANANA_TIME;
			break;
		}
	}

	private void nextState() {
		// Guarded again here, so a call after stopEvolving does nothing.
		if (evolving) {
			switch(mFoodType) {
			// Each banana step changes the type first, so setEvolveTimer picks up the new stage's
			// length.
			case FoodType.BANANA_GREEN:
				setFoodType(FoodType.BANANA_YELLOW);
				setEvolveTimer();
				break;
			case FoodType.BANANA_YELLOW:
				setFoodType(FoodType.BANANA_SPOTTED);
				setEvolveTimer();
				break;
			case FoodType.BANANA_SPOTTED:
				setFoodType(FoodType.BANANA_BROWN);
				setEvolveTimer();
				break;
			case FoodType.BANANA_BROWN:
				// losing condition
				stopEvolving();
				break;
			// Lemon and pizza have no next stage; they only time out.
			case FoodType.LEMON:
				// losing condition
				stopEvolving();
				break;
			case FoodType.PIZZA:
				// losing condition
				stopEvolving();
				break;
			default:
				stopEvolving();
				break;
			}
		}
	}
}

/*
 * Runs a grid of food elements that is instantiated once from a prefab and then reused. An element
 * counts as free while it is inactive in the hierarchy. A random timer places new food on free
 * elements. Each click is handed to the first element that reports being hit, and its food type
 * decides the score or time change and the sound. Start needs scene objects named "GameManager"
 * and "SoundManager".
 */
using UnityEngine;

public class FoodArrayScript : MonoBehaviour {

	// get from inspector
	public GameObject prefabElement;


	// food element dimensions
	const float imgWidth = 162;
	const float imgHeight = 173;
	float elementWidth = imgWidth;
	float elementHeight = imgHeight;

	// gap between neighbouring elements
	float horizontalGap = 16;
	float verticalGap = 17;

	// y coordinate of the element at the top of the grid
	float gridTopY = 1098;

	// 5 rows and 4 cols
	int numRows = 5;
	int numCols = 4;



	GameObject[] elements;

	// x coordinate of the element at the left edge of the grid
	float gridLeftX;

	System.Random mRand = new System.Random ();


	float spawnTimer;


	GameManagerScript mGameManagerScript;
	SoundManagerScript mSoundManagerScript;



	void Start()
	{
		mGameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerScript> ();
		mSoundManagerScript = GameObject.Find ("SoundManager").GetComponent<SoundManagerScript> ();

		
		// Start replaces the field initialisers with a 6x5 layout, so the field values are only in
		// effect before Start.
		numRows = 6;
		numCols = 5;
		
		horizontalGap = 0;
		verticalGap = 16;
		
		gridTopY = 1098 + 6  + 6;
		
		
		// calculate new input grid dimensions
		elementWidth = 134;
		// Keeps the image's aspect ratio: 134 * 173 / 162 ≈ 143.1.
		elementHeight = elementWidth * imgHeight / imgWidth;
		
		float gridWidth = (numCols * elementWidth) + ((numCols-1) * horizontalGap);
		// With five columns of 134 and no gaps, the grid is 670 wide and is centred in the design
		// width.
		gridLeftX = (Global.DESIGN_SCREEN_WIDTH - gridWidth) / 2;

		
		// create
		elements = new GameObject[numRows * numCols];
		for (int i = 0; i < numRows * numCols; i++)
		{
			int row = MyUtils.mapToRow (i, numCols);
			int col = MyUtils.mapToCol (i, numCols);

			// For example, col 0 has a centre x of gridLeftX + 67, row 0 has a centre y of 1110 -
			// 71.55 ≈ 1038.45, and each further row is 159.1 lower.
			float elementCenterX = gridLeftX + ((col) * (elementWidth + horizontalGap)) + (elementWidth / 2);
			float elementCenterY = gridTopY - ((row) * (elementHeight + verticalGap)) - (elementHeight / 2);
			
			Vector3 pos = MyUtils.getWorldPoint(elementCenterX, elementCenterY);
			
			
			// instantiate
			elements[i] = (GameObject) Instantiate(prefabElement, pos, Quaternion.identity);
			elements[i].GetComponent<FoodScript>().xDesign = elementCenterX;
			elements[i].GetComponent<FoodScript>().yDesign = elementCenterY;
		}


		// initial setup
		spawnFood (3);
		resetSpawnTimer ();
	}




	void Update()
	{
		// food spawn timer
		spawnTimer -= Time.deltaTime;
		if (spawnTimer <= 0)
		{
			// Next(1, 6) returns 1 to 5.
			spawnFood(mRand.Next(1, 6));
			resetSpawnTimer();
		}


		// detect touch events anywhere on the screen
		doTouchEvent ();

	}



	
	void doTouchEvent()
	{

		if (Input.GetMouseButtonDown (0))
		{
			// The break below ensures that at most one element handles each press.
			for (int i = 0; i < elements.Length; i++)
			{
				FoodScript food = elements[i].GetComponent<FoodScript>();
				if (food.isClicked(Input.mousePosition))
				{
					Debug.Log ("Food clicked!");


					if (food.getFoodType() == FoodScript.FoodType.BANANA_YELLOW)
					{
						mGameManagerScript.incrementScore();
						food.spawnFloatingScore();
						food.spawnParticles(false);
						mSoundManagerScript.play(SoundManagerScript.Sounds.PICKUP);
					}
					else if (food.getFoodType() == FoodScript.FoodType.BANANA_BROWN)
					{
						mGameManagerScript.timeLeft += Global.BROWN_BANANA_TIME_CHANGE;
						food.spawnFloatingScore();
						mSoundManagerScript.play(SoundManagerScript.Sounds.PENALTY);
					}
					else if (food.getFoodType() == FoodScript.FoodType.LEMON)
					{
						mGameManagerScript.timeLeft += Global.LEMON_TIME_CHANGE;
						food.spawnFloatingScore();
						mSoundManagerScript.play(SoundManagerScript.Sounds.PENALTY);
					}
					else if (food.getFoodType() == FoodScript.FoodType.PIZZA)
					{
						mGameManagerScript.timeLeft += Global.PIZZA_TIME_CHANGE;
						food.spawnFloatingScore();
						food.spawnParticles(true);
						mSoundManagerScript.play(SoundManagerScript.Sounds.PIZZA);
					}
					else if (food.getFoodType() == FoodScript.FoodType.BANANA_SPOTTED)
					{
						mGameManagerScript.timeLeft += Global.SPOTTED_BANANA_TIME_CHANGE;
						food.spawnFloatingScore();
						mSoundManagerScript.play(SoundManagerScript.Sounds.PENALTY);
					}
					else if (food.getFoodType() == FoodScript.FoodType.BANANA_GREEN)
					{
						// A green banana plays the penalty sound only, with no change to score or
						// time.
						mSoundManagerScript.play(SoundManagerScript.Sounds.PENALTY);
					}

					// Every clicked element, whatever its type, spawns a monkey and stops
					// evolving.
					food.spawnMonkey();
					food.stopEvolving();
					break;
				}
			}
		}

	}




	void spawnFood(int numToSpawn)
	{
		// get list of unused indices
		System.Collections.Generic.List<int> unusedIndices = new System.Collections.Generic.List<int>();
		for (int i = 0; i < elements.Length; i++)
		{
			if (!elements[i].activeInHierarchy)
			{
				unusedIndices.Add (i);
			}
		}
		
		// spawn, removing each index
		for (int i = 0; i < numToSpawn; i++)
		{
			// If fewer free elements remain than were requested, the extra spawns are skipped.
			if (unusedIndices.Count > 0)
			{
				// randomly pick an element
				int lookupIndex = mRand.Next (0, unusedIndices.Count);
				int chosenIndex = unusedIndices[lookupIndex];
				unusedIndices.RemoveAt (lookupIndex);

				// randomly pick foodTypes
				int rand = mRand.Next (1, 101);
				if (rand <= 20)
				{
					elements[chosenIndex].GetComponent<FoodScript>().setFoodType(FoodScript.FoodType.PIZZA);
				}
				else if (rand <= 30)
				{
					elements[chosenIndex].GetComponent<FoodScript>().setFoodType(FoodScript.FoodType.LEMON);
				}
				else
				{
					elements[chosenIndex].GetComponent<FoodScript>().setFoodType(FoodScript.FoodType.BANANA_GREEN);
				}
				
				elements[chosenIndex].GetComponent<FoodScript>().startEvolving();
			}
		}
	}



	void resetSpawnTimer()
	{
		float min = 0.5f;
		float max = 2f;

		// For example, gameTime 5 gives 2–6 s, gameTime 15 gives 2–4 s and gameTime 30 gives 0.5–2
		// s.
		if (mGameManagerScript.gameTime < 10f)
		{
			min = 2f;
			max = 6f;
		}
		else if (mGameManagerScript.gameTime < 25f)
		{
			min = 2f;
			max = 4f;
		}
		else
		{
			min = 0.5f;
			max = 2f;
		}

		// NextDouble is in [0, 1), so the timer falls in [min, max).
		spawnTimer = min + ((float) mRand.NextDouble() * (max - min));
	}


	
}

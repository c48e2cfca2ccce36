/*
 * Runs the round clock and the score text. Start resets Global.score and sets a 30-second
 * countdown, Update subtracts frame time and loads game_over once the countdown reaches zero, and
 * incrementScore raises the shared score and refreshes its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour {
	public const float INITIAL_TIME = 30f;
	public float timeLeft;
	public float gameTime;

	private Text scoreText;
	private Text timeText;
	
	void Start () {
		scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
		timeText = GameObject.Find("TimeText").GetComponent<Text>();

		timeLeft = INITIAL_TIME;
		gameTime = 0;
		Global.score = 0;
		timeText.text = Mathf.RoundToInt(timeLeft).ToString();
		scoreText.text = Global.score.ToString();
	}
	
	void Update () {
		timeLeft -= Time.deltaTime;
		gameTime += Time.deltaTime;
		if (timeLeft <= 0) {
			Application.LoadLevel("game_over");
		}
		int timeLeftInt = Mathf.RoundToInt(timeLeft);
		// RoundToInt turns values down to -0.5 into 0, so the label stops at 0 rather than showing
		// a negative number.
		if (timeLeftInt >= 0) {
			timeText.text = timeLeftInt.ToString();
		}
	}

	public void incrementScore() {
		Global.score++;
		scoreText.text = Global.score.ToString();
	}
}

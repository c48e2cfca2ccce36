/*
 * When the scene starts, a score above the stored best becomes the new best and is saved to
 * PlayerPrefs; then both scores are written into two child Text labels, in Japanese or English.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverScoreScript : MonoBehaviour
{
    /// <summary>
    /// Forces the Japanese labels whatever the system language is.
    /// </summary>
    public bool testJapanese;

    GameObject yourScoreTextObj;
    GameObject bestScoreTextObj;

    Text yourScoreText;
    Text bestScoreText;
	// Use this for initialization
	void Start ()
    {
        yourScoreTextObj = transform.Find("YourScoreText").gameObject;
        bestScoreTextObj = transform.Find("BestScoreText").gameObject;
        yourScoreText = yourScoreTextObj.GetComponent<Text>();
        bestScoreText = bestScoreTextObj.GetComponent<Text>();
        // A tie leaves the stored best unchanged; updating before labelling lets the best label
        // show a just-beaten record.
        if (Global.score > Global.bestScore)
        {
            Global.bestScore = Global.score;
            PlayerPrefs.SetInt(Global.BEST_SCORE_PREFS_KEY, Global.score);
        }
        if (Application.systemLanguage == SystemLanguage.Japanese || testJapanese)
        {
            yourScoreText.text = "君の得点 " + Global.score;
            bestScoreText.text = "最高点 " + Global.bestScore;
        }
        else
        {
            yourScoreText.text = "Your Score: " + Global.score;
            bestScoreText.text = "Best Score: " + Global.bestScore;
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}

/*
 * Keeps one score in static fields so any code can add to it through AddScore, shows it in this
 * object's GUIText, and writes it to PlayerPrefs "MaxScore" when it beats the best read at start.
 */
using UnityEngine;

public class ScoreManagerScript : MonoBehaviour {

    static GUIText scoreText;
    private int FontSize;
    static int score;
    public Color color;
    static float MaxScore;

	// Use this for initialization
	void Start () 
    {
        // Read once; UpdateScore never raises it, so every later update above this value writes
        // the stored best again.
        MaxScore = PlayerPrefs.GetFloat("MaxScore");

        score = 0;
        scoreText = GetComponent<GUIText>();

        // Integer division: a 1080-pixel-high screen gives font size 54.
        FontSize = Screen.height/20;
        scoreText.fontSize = FontSize;
        scoreText.material.color =color;
        scoreText.enabled = true;
        
        // Integer division happens before the float conversion: 1920 by 1080 gives 76 and 43, so
        // the offset is (-152, -43) pixels.
        float wPos = Screen.width/25;
        float hPos = Screen.height/25;
        scoreText.pixelOffset = new Vector2(-2*wPos, -hPos);

        UpdateScore();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public static int Score()
    {
        return score;
    }


    /// <summary>
    /// Static, so it depends on a started instance, because scoreText stays null until Start has
    /// run.
    /// </summary>
    public static void AddScore(int newScoreValue)
    {
        score+=newScoreValue;
        UpdateScore();
    }

    static void UpdateScore()
    {
        scoreText.text = "Score: " + score;

        if(MaxScore < score) PlayerPrefs.SetFloat("MaxScore", score);
    }
}

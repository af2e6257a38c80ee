/*
 * Turns the player's height into a metre score on every GUI pass, keeps the run's best in highest
 * and previous, and writes any new record to PlayerPrefs under "HighScore". It draws the live
 * score label and, once ScoreHere sets itsover, a results panel with this run's best and the
 * record. highscore is read only in Start, so during a run it stays the record from scene start,
 * which lets the panel tell a new record from an old one.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
    public Texture title;
	public GUIStyle StartGame;
    public GUIStyle Options;
    public GUIStyle Exit;
    public GUIStyle Info;
    public GUIStyle SoundOn;
    public GUIStyle SoundOff;
    public bool startgame; 
    public int moveSin; 
    public bool moveButtons; 
    public int moveforce = 5; 
	public GUIStyle forfont; 
    public Transform player; 
    public int score;
    public int highest;
    public int previous; 
    public GUIStyle pauseButton; 

    private bool paused;

    public Transform go; 
    public int itnaNeeche; 
    public int tohIdhar; 
    public GUIStyle scorestyle;
    public bool itsover; 
    public Texture bgafterge; 
    public int highscore; 
    public bool once;
    public string GPGLeader;
    public Transform GPGTrans; 
    public string testAchievement1 = "ACHIEVEMENT_ID_1";
    public string testAchievement2 = "ACHIEVEMENT_ID_2";
    public string testAchievement3 = "ACHIEVEMENT_ID_3";
    public string testAchievement4 = "ACHIEVEMENT_ID_4";
    public string testAchievement5 = "ACHIEVEMENT_ID_5";
    public string testAchievement6 = "ACHIEVEMENT_ID_6";
    public string testAchievement7 = "ACHIEVEMENT_ID_7";
    public string testAchievement8 = "ACHIEVEMENT_ID_8";
    public string testAchievement9 = "ACHIEVEMENT_ID_9";
    public string testAchievement10 = "ACHIEVEMENT_ID_10";

	
	// Use this for initialization
	 public void Start () {
		startgame = true; 
        // Read once; later PlayerPrefs writes do not change it, so the comparisons below are
        // against the record from before this run.
        highscore = PlayerPrefs.GetInt("HighScore",0);
        Time.timeScale = 1;
        once = true;
	}

     public  void OnGUI () {
      

        // Example: y 12.7 gives score 12; if previous was 10, highest and previous become 12, and
        // a later fall to y 8 leaves both at 12.
        score = (int)player.transform.position.y;
        if (score < 0)
            score = 0;
        if (score > previous)
            highest = score;
        previous = highest;
        if (previous> highscore)
        {
            // Runs on every GUI pass while this run beats the stored record.
            PlayerPrefs.SetInt("HighScore", previous);
        }

       
		

		//for a better smoothing camera
        if(highest - itnaNeeche > go.transform.position.y)
        {
            // Taken together, these checks move go down to tohIdhar only while it is above
            // tohIdhar and below highest minus itnaNeeche.
            if (go.transform.position.y != tohIdhar)
            {
                if (go.transform.position.y > tohIdhar)
                {
                    go.transform.position = new Vector3(go.transform.position.x, tohIdhar, go.transform.position.z);
                }
            }
        }
		
		//to see in the main
		if (startgame)
			GUI.Label(new Rect (5, -10, 50, 50), highest + " m", forfont);
        if (itsover)
        {

            if (once)
            {
                once = false;
            }



            //this is for showing the latest and the last score

            GUI.DrawTexture(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400), bgafterge);
			
			//the starting points of the score
            GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 - 150, 0, 0), "Your Score:", scorestyle);
            // Zero-sized buttons whose results are ignored serve as text labels drawn in
            // scorestyle.
            GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 - 100, 0, 0), previous + " m", scorestyle);
			
			//score condition1
            if (previous > highscore)
            {
                GUI.Button(new Rect(Screen.width / 2, Screen.height / 2, 0, 0), "Highest:", scorestyle);
                GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 50, 0, 0), previous + " m", scorestyle);
            }
			//score condition 2
            if (previous <= highscore)
            {
                GUI.Button(new Rect(Screen.width / 2, Screen.height / 2, 0, 0), "Highest:", scorestyle);
                GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 50, 0, 0), highscore + " m", scorestyle);
            }
        }
    }
	
	
	
	//when the leaderboard score is updated show something
	public	void OnSubmitScore (bool result) {
		print(result);
	
	}
	
	
	
	//when the game is over come here
	public	 void ScoreHere () {
		// PlayerControl sends ScoreHere to the main camera on each GUI pass after the game is
		// over.
		itsover = true;
    }
}

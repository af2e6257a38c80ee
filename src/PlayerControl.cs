/*
 * Moves the player body. Update clamps x to plus or minus frameLimit, marks the player breakable
 * above breakHeight and latches jump from the Jump button. FixedUpdate applies horizontal force
 * from the keyboard axis and device tilt, caps x speed at maxSpeed and consumes the jump latch.
 * Hitting a "CAB" object plays a sound, pushes the player up, grows it and destroys the object;
 * hitting "ground" once breakable ends the game. OnGUI then shows retry, leaderboard and
 * achievement buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerControl : MonoBehaviour
{
    public float jumpForce = 1000;
    public bool jump;
    public float maxSpeed = 5;
    public float moveForce = 365;
    public float frameLimit = 9;
    public bool breakable;
    public int breakHeight = 10; 
    public GameObject jelly; 
    public bool once;
    public bool gameover;
    public AudioClip sugarSound; 
    private GameObject mycol; 
    public bool pressJump;
    public bool gamestart; 
    public GUIStyle retryTexture;
    public GUIStyle leaderTexture; 
    public GUIStyle achieveTexture; 
    public int hss; 
    public Transform gpgobj;



    // Use this for initialization
     public void Start () {
		// Forces a fullscreen 480 by 854 portrait resolution.
		Screen.SetResolution(480, 854, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The stored best; the leaderboard button reads it again when pressed, so a best made in this run counts.
        hss = PlayerPrefs.GetInt("HighScore");
        
    }
	
	// Update is called once per frame
	 public void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
        // Latches: nothing in this class sets breakable back to false.
        if (transform.position.y > breakHeight)
        {
            breakable = true; 
        }
        if(transform.position.x> frameLimit)
        {
            transform.position = new Vector3(frameLimit, transform.position.y, transform.position.z); 
        }
        if (transform.position.x < -frameLimit)
        {
            transform.position = new Vector3(-frameLimit, transform.position.y, transform.position.z);
        }
        if (Input.GetButtonDown("Jump"))
            jump = true;
    }

     public void FixedUpdate () {

        
        Vector3 easeVelocity = Vector3.zero;
        var h = Input.GetAxis("Horizontal");
       
        easeVelocity.x = Input.acceleration.x;
       

        // Only x is set, so this clamps the tilt to plus or minus 1.
        if (easeVelocity.sqrMagnitude > 1)
            easeVelocity.Normalize();

        // Force is added only while not already at maxSpeed in the input direction; with h 1 and x
        // velocity 5, 5 is not below 5, so no push.
        if (h * rigidbody2D.velocity.x < maxSpeed)
            rigidbody2D.AddForce(Vector2.right * h * moveForce);

        if (Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
            rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);

       
       rigidbody2D.AddForce(easeVelocity * moveForce);
        

        // The cap is applied again because the tilt force can exceed it after the first clamp.
        if (Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
            rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);

        // The first jump always fires. Later ones fire only while y is below 0; otherwise the
        // method returns with jump still true, so the jump waits until the player drops below 0.
        if (jump)
        {
            if (once)
            {
                if (transform.position.y >= 0)
                {
                    return; 
                }
            }
            rigidbody2D.AddForce(new Vector2(0, jumpForce));
            jump = false;
            once = true;
        }

        
    }


     public void OnCollisionEnter2D (Collision2D collision) {
       
            // Ground ends the game only after the player has once been above breakHeight.
            if (collision.gameObject.tag == "ground"&& breakable)
            {
			
                gameover = true;
            }
       
		  if (collision.gameObject.tag == "CAB")
            {
			AudioSource.PlayClipAtPoint(sugarSound, Camera.main.transform.position);
			 // The pickup bounce is two thirds of jumpForce.
			 rigidbody2D.AddForce(new Vector2(0, jumpForce/1.5f));
				
				// Each pickup adds 0.02 to the scale, and growth stops once x reaches 2.
				if(transform.localScale.x < 2f)
				{
				
			transform.localScale += new Vector3(0.02f, 0.02f, 0.02f);
				}
			
				Destroy(collision.gameObject);
			}	
			
	
		
	}

   
	 public void OnGUI () {
      
        if (gameover)
        {
            // Sent on every GUI pass while gameover is true, not just once.
            Camera.mainCamera.SendMessage("ScoreHere");
            if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 275, 100, 100),"",retryTexture))
            {
				// The banner is destroyed before Scene2 is loaded.
				AdMobAndroid.destroyBanner();
                Application.LoadLevel("Scene2");

            }
            if(GUI.Button(new Rect(Screen.width / 2+50, Screen.height / 2 + 275, 100, 100),"",leaderTexture))
            {
				hss = PlayerPrefs.GetInt("HighScore");
				gpgobj.SendMessage("Sub",hss);
                gpgobj.SendMessage("ShowLead");
                gpgobj.SendMessage("LoginTo");
    		
				
            }
            if (GUI.Button(new Rect(Screen.width / 2-150, Screen.height / 2 + 275, 100, 100), "", achieveTexture))
            {
				
                gpgobj.SendMessage("ShowAchieve");
           		
				
            }
		}
            if (gamestart)
            {
                // pressJump is never reset, so the on-screen Jump button vanishes after its first
                // press.
                if (!pressJump)
                {

                    if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - 100, 100, 100), "Jump"))
                    {
                        jump = true;
                        pressJump = true;
                    }
                }
            }
		
    }
	
	
	// this is the activation of the game when the start button is pressed
	public void Activate () {
		gamestart = true; 
    }
}

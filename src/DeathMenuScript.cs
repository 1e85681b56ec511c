/*
 * Draws an animated end-of-run menu with immediate-mode GUI once pause becomes true. Update slides
 * the panel and buttons in and grabs the run's score. When the Restart row settles, a per-frame
 * tally banks the score into the saved TotalScore once, hides the HUD and fills two bars. Reaching
 * the threshold ScoreToUpdate[i] writes upgrade flags that the next Start turns into a higher
 * UpdateLevel.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class DeathMenuScript : MonoBehaviour {
	public float offsetX_PauseBut = 0.9f;
	public float offsetY_PauseBut = 0.1f;
	
	public float offsetX_ExitBut = 0.1f;
	public float offsetY_ExitBut = 0.1f;
	
	public float offsetX_SoundBut = 0.9f;
	public float offsetY_SoundBut = 0.1f;
	
	public float offsetX_BackBut = 0.1f;
	public float offsetY_BackBut = 0.9f;
	
	public Texture2D background;
	public Texture2D foreground;
	public Texture2D Statbar;
	
	public float MaxStat = 300f;
	private float CurStat;
	public float AnimationSpeed;
	
	private GUISkin skin, PauseSkin, soundButSkin, NosoundButSkin, UpdatedSkin, exitButtonGuiSkin, backButtonGuiSkin, ScoreBar;
	
	//Animation Pause Butoon, buttons Pause Menu
	private Rect ExitButton, SoundButton, BackButton;
	
	private int buttonExitWidth, buttonExitHeight, buttonSoundWidth, buttonSoundHeight, buttonBackWidth, buttonBackHeight;
		
	private float ExitButpos, SoundButpos, BackButtonpos,ScoreBarHeight,ScoreBarWidth;
	
	public bool pause;
	
	private int buttonPauseWidth, buttonPauseHeight;
	
	private float PauseMenuWidth, PauseMenuHeight;
	
	private float PauseButWidth, PauseButHeight;
	
	private float CurButPosition, CurMenuPosition, ButPosition, MenuPosition;
	
	private float CurExitButpos, CurSoundButpos, CurBackButtonpos;
	
	public AudioClip menuSound;
	
	/// <summary>
	/// -1 marks the score as not yet captured; Update fills it on the first paused frame and
	/// StartScoreCount then drains it by 50 a frame.
	/// </summary>
	private int CurrentScore;
	private int DeathCount;
	private float ScoreBarLength, CurScoreBarLength;
	private bool ScoreCount;
	Rect box, box1;
	private bool FirstScoreCount;
	private float TotalScore;
	
	private MenuScriptPause pausebut;
	private HelthBar helthbar;
	private GameObject joy;
	private GameObject ScoreTittle;
	
	/// <summary>
	/// Score thresholds for each upgrade level, indexed by i from the saved UpdateLevel, so the
	/// array needs an entry for every level that can be stored.
	/// </summary>
	public float[] ScoreToUpdate;
	private float UpdatedWidth, UpdatedHeight;
	GameObject AdObject;
	int i;
	void Start () {
	// A saved ShieldStatus of 1 moves play to upgrade level 1; the Shield flag makes the
	// TotalScore reset happen only on the first such start, so later runs keep adding to the new
	// total.
	if(PlayerPrefs.GetInt("ShieldStatus")==1)
	{
		PlayerPrefs.SetInt("UpdateLevel",1);
		if(PlayerPrefs.GetInt("Shield")==0)
		{
	PlayerPrefs.SetFloat("TotalScore",0.0f);
	PlayerPrefs.SetInt("Shield",1);
		}
	}
	// Read after the block above so a just-earned upgrade picks the next threshold on this load.
	i = PlayerPrefs.GetInt("UpdateLevel");
	skin = Resources.Load("GUISkinPauseBut") as GUISkin;
	PauseSkin = Resources.Load("PauseMenuSkin") as GUISkin;
	exitButtonGuiSkin = Resources.Load("GUISkinExitBut") as GUISkin;
	soundButSkin = Resources.Load("GUISkinSoundBut") as GUISkin;
	NosoundButSkin = Resources.Load("GUISkinNoSoundBut") as GUISkin;
		backButtonGuiSkin = Resources.Load("GUISkinBackBut") as GUISkin;
		ScoreBar = Resources.Load("ScoreBarSkin") as GUISkin;
	UpdatedSkin = Resources.Load("GUIUpdated") as GUISkin;
		
	pause = false;
		FirstScoreCount = true;
		CurrentScore = -1;
		pausebut = GetComponent<MenuScriptPause>();
		 helthbar = GameObject.Find("HealthBar").GetComponent<HelthBar>();
		joy = GameObject.Find("Joystick"); 
		ScoreTittle = GameObject.Find("ScoreManager");
		//Animation Button 
	buttonExitWidth = Screen.width/20;
	buttonExitHeight = buttonExitWidth;
	
	buttonSoundWidth = Screen.width/20;
	buttonSoundHeight = buttonSoundWidth;
	
	buttonBackWidth = Screen.width/20;
	buttonBackHeight = buttonBackWidth;
		
	// Targets centre each button on its fractional offset: on a 1280-pixel-wide screen the buttons
	// are 64 wide and the exit button's left edge is 1280*0.1-32 = 96.
	ExitButpos = Screen.width*offsetX_ExitBut-buttonSoundWidth/2;
		
	SoundButpos = Screen.width*offsetX_SoundBut-buttonSoundWidth/2;
		
	BackButtonpos = Screen.width*offsetX_BackBut-buttonBackWidth/2;
		
	// Side buttons start just off the left or right screen edge so they slide in when the menu
	// opens.
	CurExitButpos = -buttonExitWidth;
	CurSoundButpos = Screen.width+buttonSoundWidth;
	CurBackButtonpos = -buttonBackWidth;
	//Animation Pause Button 	
	buttonPauseWidth = Screen.width/20;
	buttonPauseHeight = buttonPauseWidth;
	
	PauseMenuWidth = Screen.width/2;
	PauseMenuHeight = Screen.height/2;
		
	PauseButHeight = Screen.height/10;
	PauseButWidth = 3.9f*PauseButHeight;
		
	ScoreBarHeight = Screen.height/10;
		
	ScoreBarWidth = 3.9f*ScoreBarHeight;
		
	// Panel and button rows start above the top of the screen and drop to their vertical centres.
	CurButPosition = -PauseMenuHeight/2;
	CurMenuPosition = -PauseMenuHeight; 
		
		ButPosition = Screen.height/2-PauseButHeight/2;
	MenuPosition = Screen.height/2-PauseMenuHeight/2;
		// The bar starts at the total saved before this run's score is added, so it visibly climbs
		// to the new total.
		CurScoreBarLength = PlayerPrefs.GetFloat("TotalScore");
		
		box = new Rect(Screen.width/2-PauseMenuWidth/2, ButPosition+Screen.height/28,PauseMenuWidth , ScoreBarHeight);
		box1 = new Rect(Screen.width/2-ScoreBarWidth/2, ButPosition-Screen.height/10,ScoreBarWidth, ScoreBarHeight);

		
		// The Updated badge starts screen-wide with its height scaled to match; on 1280x720 that
		// is 1280 by 1280/640*72 = 144, shrinking in Update to the bar's 640 by 72.
		if(PlayerPrefs.GetFloat("TotalScore")>=ScoreToUpdate[i])
		{ 
		UpdatedWidth = Screen.width;
		UpdatedHeight = Screen.width/PauseMenuWidth*ScoreBarHeight;
		}
		
			CurStat = 0.0f;
		
		  if(PlayerPrefs.GetInt("SoundStatus")==1)
		{
			GlobalSoundScript.Sound = true; 
		}
		else
		{
			GlobalSoundScript.Sound = false;
		}
		
		AdObject = GameObject.Find("GoogleAdsObject");
	}
	
	void Update () {
		
		if(pause)
		{
		MenuAnimation();
			if(CurrentScore==-1)
			{
				CurrentScore = ScoreManagerScript.Score();
			}
		}

		if(ScoreCount)
		{StartScoreCount();}
		
		// While not paused the panel and buttons are held above the screen so the next opening
		// animates again.
		if(pause==false)
		{
			CurButPosition = -PauseMenuHeight/2;
			CurMenuPosition = -PauseMenuHeight;
		}
		
		// Runs every paused frame once the threshold is reached, shrinking the badge at the same
		// speed as the menu and keeping its aspect ratio until it matches the panel width.
		if(pause && CurScoreBarLength>=ScoreToUpdate[i])
		{
			if(UpdatedWidth> PauseMenuWidth)
			{
				UpdatedWidth-= AnimationSpeed*Screen.width*Time.deltaTime;
				UpdatedHeight = UpdatedWidth/PauseMenuWidth*ScoreBarHeight;
			}
			else
			{
				UpdatedWidth = PauseMenuWidth;
				UpdatedHeight = ScoreBarHeight;
			}
			// ShieldStatus stored here is what Start reads on the next load.
			UpdateShip();
			if(i==1)
				UpdateShip2();
		}
	}
	void OnGUI(){
		if(pause){
			GUI.skin = null;
		    GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
			 GUI.Box(new Rect(Screen.width/2-PauseMenuWidth/2, Screen.height/2-PauseMenuHeight/2,PauseMenuWidth , PauseMenuHeight), string.Empty);//background
			GUI.skin = PauseSkin;
			GUIStyle style = new GUIStyle(PauseSkin.box);
		
			style.fontSize = Screen.height/20;
			
			
			 // Once the tally has drained the score to zero or below, only the label is shown.
			 if(CurrentScore>0)
				GUI.Box(new Rect(Screen.width/2-PauseMenuWidth/2, CurMenuPosition,PauseMenuWidth , PauseMenuHeight), "Your Score: "+CurrentScore.ToString(), style);//background
			else
			{GUI.Box(new Rect(Screen.width/2-PauseMenuWidth/2, CurMenuPosition,PauseMenuWidth , PauseMenuHeight), "Your Score:", style);//background
			}
			
			 
			style = new GUIStyle(PauseSkin.button);
		
			style.fontSize = Screen.height/20;
			if(GUI.Button(new Rect(Screen.width/2-PauseButWidth/2, CurButPosition+Screen.height/6, PauseButWidth, PauseButHeight),"Restart", style))//Restart
		{
				AudioSource.PlayClipAtPoint(menuSound, transform.position);
				Application.LoadLevelAsync("Stage1");
				DeathCount = PlayerPrefs.GetInt("deathCount");
				
				PlayerPrefs.SetInt("deathCount",DeathCount+1);
			// Every third restart (counts 3, 6, 9) requests and shows an interstitial with time
			// stopped, then restores normal speed in the same call.
			if(PlayerPrefs.GetInt("deathCount")%3==0){
				Time.timeScale = 0;
				print ("Ad request");
				AdObject.GetComponent<GoogleAdsScript>().RequestInterstitial();
					AdObject.GetComponent<GoogleAdsScript>().ShowInterstitial();
				Time.timeScale = 1.0f;
			}
		}	
			
			
			 style = new GUIStyle(PauseSkin.button);
		
			style.fontSize = Screen.height/20;
			if(GUI.Button(new Rect(Screen.width/2-PauseMenuWidth/2, CurButPosition+Screen.height/3, PauseMenuWidth, PauseButHeight),"Start Tutorial", style))//Tutorial
		{
			AudioSource.PlayClipAtPoint(menuSound, transform.position);
				print ("sf");
				Application.LoadLevel("Stage");
				
		}
			
			
			
			style = new GUIStyle(PauseSkin.label);
			style.fontSize = Screen.height/20;
			
		// The progress fill is the animated total as a share of the current threshold: 150 of 300
		// fills half the box.
		GUI.BeginGroup(box);
		GUI.DrawTexture(new Rect(0,0,box.width,box.height), background, ScaleMode.StretchToFill);
		// draw the filled-in part:
			GUI.DrawTexture(new Rect(0,0,box.width*CurScoreBarLength/ScoreToUpdate[i],box.height), foreground, ScaleMode.ScaleAndCrop);
		GUI.Label(new Rect(0,0,box.width,box.height),"Update Progress:", style);
		GUI.EndGroup();
			
		// The stat fill sits in the middle two thirds of the height and is drawn before the
		// Statbar frame so the frame lies over it; at MaxStat or more it is full width.
		if(CurStat<MaxStat)
		{
			GUI.BeginGroup(box1);
			GUI.DrawTexture(new Rect(0,box1.height/6,box1.width*CurStat/MaxStat, box1.height/1.5f), foreground, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(0,0,box1.width,box1.height), Statbar, ScaleMode.StretchToFill);
			GUI.EndGroup();
 		}
		else
				{
			GUI.BeginGroup(box1);
			GUI.DrawTexture(new Rect(0,box1.height/6,box1.width, box1.height/1.5f), foreground, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(0,0,box1.width,box1.height), Statbar, ScaleMode.StretchToFill);
			GUI.EndGroup();
				}
	
			
			
			// Each toggle writes SoundStatus, which GlobalSoundScript reads every frame to set the
			// listener volume, and flips the static Sound flag that picks the icon skin.
			if(GlobalSoundScript.Sound)
				{
					GUI.skin = soundButSkin;
					if(GUI.Button(new Rect(CurSoundButpos, Screen.height*offsetY_PauseBut-buttonPauseHeight/2,buttonPauseWidth, buttonPauseHeight),string.Empty))
				{
					playMenuSound();
					GlobalSoundScript.Sound = false;
						PlayerPrefs.SetInt("SoundStatus",0);
				}
				}
				else
				{
					GUI.skin = NosoundButSkin;
					if(GUI.Button(new Rect(CurSoundButpos, Screen.height*offsetY_PauseBut-buttonPauseHeight/2,buttonPauseWidth, buttonPauseHeight),string.Empty))
				{
					playMenuSound();
					GlobalSoundScript.Sound = true;
						PlayerPrefs.SetInt("SoundStatus",1);
				}
				}
				
			GUI.skin = exitButtonGuiSkin;
			if(GUI.Button(new Rect(CurExitButpos, Screen.height*offsetY_PauseBut-buttonPauseHeight/2,buttonPauseWidth, buttonPauseHeight),string.Empty))
				{
					playMenuSound();
						Application.Quit();
					
				}
			
			
			
			GUI.skin = backButtonGuiSkin;
			if(GUI.Button(new Rect(CurBackButtonpos, Screen.height*(1.0f-offsetY_PauseBut)-buttonPauseHeight/2,buttonPauseWidth, buttonPauseHeight), string.Empty))
				{
					playMenuSound();
					Application.LoadLevel("interface");
					
				}
			
			if(CurScoreBarLength>= ScoreToUpdate[i])
			{
			GUI.skin =UpdatedSkin;
			 	style = new GUIStyle(UpdatedSkin.box);
			
				style.fontSize = Screen.height/20;
				GUI.Box(new Rect(Screen.width/2-UpdatedWidth/2, ButPosition+Screen.height/28,UpdatedWidth , UpdatedHeight), "Updated", style);
			}
		}
		
	}

	/// <summary>
	/// Setting pause is what starts the menu: Update animates and captures the score, OnGUI draws.
	/// </summary>
	private void DrawPauseMenu() {

			pause = true;
		}
	
	private void playMenuSound() {
			Time.timeScale=1.0f;
			AudioSource.PlayClipAtPoint(menuSound, transform.position);
		}
	
	void ApplicationPause(){
			Time.timeScale = 1.0f;
	}
	/// <summary>
	/// Side buttons go back off screen so the next opening slides them in again.
	/// </summary>
	void ResumeGame()
	{
		pause = false;
			Time.timeScale = 1.0f;
			CurExitButpos = -buttonExitWidth;
		CurSoundButpos = Screen.width+buttonSoundWidth;
		CurBackButtonpos = -buttonBackWidth;
	}

	/// <summary>
	/// Each value moves by AnimationSpeed screen widths per second and overshoots its target, by a
	/// button width or a quarter of the panel or row height, before snapping back; the Restart row
	/// snapping starts the tally.
	/// </summary>
	void MenuAnimation()
	{
		if(CurSoundButpos !=SoundButpos)
		{
			if(CurSoundButpos>SoundButpos-buttonSoundWidth)
				CurSoundButpos-=Screen.width*AnimationSpeed*Time.deltaTime;
			else
				CurSoundButpos=SoundButpos;
		}
		if(CurExitButpos !=ExitButpos)
		{
			if(CurExitButpos<ExitButpos+buttonExitWidth)
				CurExitButpos+=Screen.width*AnimationSpeed*Time.deltaTime;
			else
				CurExitButpos=ExitButpos;
		}
		if(CurBackButtonpos !=BackButtonpos)
		{
			if(CurBackButtonpos<BackButtonpos+buttonBackWidth)
				CurBackButtonpos+=Screen.width*AnimationSpeed*Time.deltaTime;
			else
				CurBackButtonpos=BackButtonpos;
		}
		if(CurMenuPosition !=MenuPosition)
		{
			if(CurMenuPosition<MenuPosition+PauseMenuHeight/4)
				CurMenuPosition+=Screen.width*AnimationSpeed*Time.deltaTime;
			else
				CurMenuPosition=MenuPosition;
		}

		if(CurButPosition !=ButPosition)
		{
			if(CurButPosition<ButPosition+PauseButHeight/4)
				CurButPosition+=Screen.width*AnimationSpeed*Time.deltaTime;
			else
			{
					CurButPosition=ButPosition;
					ScoreCount = true;
			}
		}
	}
	/// <summary>
	/// Called each frame once ScoreCount is set. The first call banks this run's score into
	/// TotalScore and hides the health bar, pause button, score display and joystick.
	/// </summary>
	void StartScoreCount()
	{ 	if(FirstScoreCount)
	{  
		TotalScore = PlayerPrefs.GetFloat("TotalScore")+CurrentScore;
		PlayerPrefs.SetFloat("TotalScore",TotalScore);
		 FirstScoreCount = false;
			
			helthbar.enabled = false;
			pausebut.enabled = false;
			ScoreTittle.SetActive(false);
			joy.SetActive(false);
	}
		
		ScoreBarLength = PlayerPrefs.GetFloat("TotalScore");
		// Climbs by a fiftieth of the saved total a frame until it reaches that total.
		if(CurScoreBarLength<ScoreBarLength)
			CurScoreBarLength+= ScoreBarLength/50;
		else
			CurScoreBarLength=ScoreBarLength;
		
		
		// Moves the score into the stat bar 50 per frame: a score of 170 reads 120, 70, 20, then
		// -30 while CurStat reaches 200.
		if(CurrentScore>0)
		{
			CurrentScore-=50;
			CurStat+=50.0f;
		}
		
			
	}

	/// <summary>
	/// Called every paused frame once the threshold is met; Start turns this flag into UpdateLevel
	/// 1.
	/// </summary>
	void UpdateShip()
	{
		PlayerPrefs.SetInt("ShieldStatus", 1);
	}
	
	void UpdateShip2()
	{
		PlayerPrefs.SetInt("2weapons", 1);
	}
}

/*
 * Draws and animates the main menu with Unity's immediate-mode GUI. Start loads the skins from
 * Resources, sizes every button from the screen dimensions and parks each animated button just off
 * screen. Each frame, Update either slides the buttons in to their resting positions or, while
 * credits mode is on, slides them back out and brings in the back button. OnGUI then builds the
 * rects from the current X positions, draws everything and turns clicks into changes to the two
 * shared flags. Clicks also trigger scene loads, quitting and the sound setting stored in
 * PlayerPrefs.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	private GUISkin skin; //обычная кнопка
	private GUISkin exitButtonGuiSkin; //кноаки выхода
	private GUISkin soundButSkin; //кнопка со ВКЛОЧЕННЫМ звуком
	private GUISkin NosoundButSkin; //кнопка со ВЫКЛЮЧЕННЫМ звуком
	private GUISkin backButtonGuiSkin; //ккнопка назад
	private GUISkin creditGuiSkin;

	/// <summary>
	/// Its CreditsButtonPressed flag is rewritten every frame by both animation paths, so this
	/// lookup must succeed before Update first runs.
	/// </summary>
	private LogoScript logo;
	//положение кнопок
	private Rect MenuButton1;
	private Rect MenuButton2;
	private Rect MenuButton3;
	private Rect ExitButton;
	private Rect SoundButton;
	private Rect BackButton;

	private float Xposition;
	//размеры кнопок
	private int buttonWidth;
	private int buttonHeight;

	private int buttonExitWidth;
	private int buttonExitHeight;

	private int buttonSoundWidth;
	private int buttonSoundHeight;

	private int buttonBackWidth;
	private int buttonBackHeight;

	/// <summary>
	/// These are half-screen sizes that serve as the base for the credits box position in OnGUI.
	/// </summary>
	private int screenHeight = Screen.height / 2;
	private int screenWight = Screen.width / 2;
	private Vector2 scrollPosition = Vector2.zero;
	private int creitsBoxHeight = Screen.height/2;
	private int creditsBoxWidth = Screen.width/2;
	private string textCredits = "\nPROJECT K TEAM:\nIvan Petrov\nOleg Sidorov\nPavel Orlov\n\nArt:\nLow poly rocks by Nova\n\nUI Pack by Vega\n\nLasers and beams by Lumen\n\nSounds:\nSpace Battle Game Sounds by Mark Stone\n\nHigh Quality Explosions by Leo Brandt\n\nMusic:\nElectronic War by Artem Volkov\n\nHeart of Machine by Artem Volkov\n\nSpace Chase by Jan Novak\n";
	
	public int procents = 10;
	//положение КНОПКИ EXIT
	public float offsetX_ExitBut = 0.1f;
	public float offsetY_ExitBut = 0.1f;
	//положение кНОПКИ СОУНД
	public float offsetX_SoundBut = 0.9f;
	public float offsetY_SoundBut = 0.1f;
	//положение кнопки BACK
	public float offsetX_BackBut = 0.1f;
	public float offsetY_BackBut = 0.9f;
	//положение кредитов
	public float offsetX_CreditsBox;
	public float offsetY_CreditsBox;

	//анимации кнопок
	public float AnimationSpeed = 30000000;
	private float MenuButXpos; //положение кнопки PLAY в конце анимации
	private float MenuButYpos; //положение кнопки PLAY
	private float MenuButYoffset; //разница между кнопками PLAY и CREDITS
	
	private float ExitButpos; //финальное положение кнопки
	private float SoundButpos; //финальное положение кнопки
	private float BackButtonpos; //финальное положение кнопки
	//АНГЛИЙСКИЕ Х ТАМ ДЛЯ ТЕКУЩИХ КОЖРДИНАТ КНОПОК - ДЛЯ АНИМАЦИИ
	private float CurMenuBut1Xpos; //текущее положение кнопки PLAY по Х
	private float CurMenuBut2Xpos; //Credits button
	private float CurExitButpos; // Exit button
	private float CurSoundButpos; // Sound button
	private float CurBackButtonpos; // Back button

	/// <summary>
	/// Selects which animation Update runs. A Credits click sets it and a Back click clears it.
	/// </summary>
	private bool CreditButtonPressed; //логическая перемменная для проверки было ли нажатие на кнопку проигрывать аниацию или нет
	
	//звук поппавший в меню
	public AudioClip menuSound;

	/// <summary>
	/// Only ButtonLeftAnimation reads this, to slide the back button off screen again after it is
	/// clicked.
	/// </summary>
	private bool BackButtonPressed;
	private float MaxScore;

	void Start ()
	{
		skin = Resources.Load("GUISkin") as GUISkin;
		exitButtonGuiSkin = Resources.Load("GUISkinExitBut") as GUISkin;
		soundButSkin = Resources.Load("GUISkinSoundBut") as GUISkin;
		backButtonGuiSkin = Resources.Load("GUISkinBackBut") as GUISkin;
		creditGuiSkin = Resources.Load("GUISkinCredits") as GUISkin;
		NosoundButSkin = Resources.Load("GUISkinNoSoundBut") as GUISkin;

		// For a 1920x1080 screen, the main buttons are 90 by 360 pixels and each icon is 96 pixels
		// square.
		buttonHeight = Screen.height/12;
		buttonWidth = buttonHeight*4; //Соотношение сторон 1:4

		buttonExitWidth = Screen.width/20;
		buttonExitHeight = buttonExitWidth; 

		buttonSoundWidth = Screen.width/20;
		buttonSoundHeight = buttonSoundWidth; 

		buttonBackWidth = Screen.width/20;
		buttonBackHeight = buttonBackWidth;

		// At 1920x1080 the resting X is 960 - 180 = 780 and Start's Y is 60 + 540 - 45 = 555.
		// Credits sits 216 lower, at 771.
		MenuButXpos = Screen.width/2 - buttonWidth/2;
		MenuButYpos = Screen.height/18 + Screen.height/2 - buttonHeight/2;
		MenuButYoffset = Screen.height/5;
		
		// This uses buttonSoundWidth, which equals buttonExitWidth because both are
		// Screen.width/20. It centres the icon on the offset fraction, for example 1920 * 0.1 - 48
		// = 144.
		ExitButpos = Screen.width * offsetX_ExitBut - buttonSoundWidth/2;
		SoundButpos = Screen.width * offsetX_SoundBut - buttonSoundWidth/2;
		BackButtonpos = Screen.width * offsetX_BackBut - buttonBackWidth/2;

		// Start and the sound icon begin past the right edge. Credits, exit and back begin past
		// the left edge, so each slides in from its own side.
		CurMenuBut1Xpos = Screen.width + buttonWidth;
		CurMenuBut2Xpos = - buttonWidth;
		CurExitButpos = - buttonExitWidth;
		CurSoundButpos = Screen.width + buttonSoundWidth;
		CurBackButtonpos = - buttonBackWidth;

		CreditButtonPressed = false;

		BackButtonPressed = false;

		logo = GameObject.Find("logo").GetComponent<LogoScript>();

		MaxScore = PlayerPrefs.GetFloat("MaxScore");
	}

	void Update ()
	{
		// The two branches are exclusive, so a frame either opens the menu or opens the credits,
		// never both.
		if (!CreditButtonPressed)
		{
			ButtonRightAnimation();
			ButtonLeftAnimation ();
		}

		if (CreditButtonPressed)
		{
			CreditsShow();
		}
			
			
	}
	void OnGUI()
	{
		// The rects are rebuilt on every GUI call from the Cur* positions that Update changes,
		// which is what makes the slide visible.
		MenuButton1 = new Rect (CurMenuBut1Xpos, MenuButYpos, buttonWidth, buttonHeight);
		MenuButton2 = new Rect (CurMenuBut2Xpos, MenuButYpos + MenuButYoffset, buttonWidth, buttonHeight);
		// The record box is four button widths wide, centred and touching the bottom edge. At
		// 1920x1080 that gives x = 240, width 1440 and y = 990.
		MenuButton3 = new Rect(Screen.width/2 - 2*buttonWidth, Screen.height-buttonHeight, 4*buttonWidth, buttonHeight);
		ExitButton = new Rect (CurExitButpos, Screen.height * offsetY_ExitBut - buttonSoundHeight / 2, buttonExitWidth, buttonExitHeight);
		SoundButton = new Rect(CurSoundButpos, Screen.height * offsetY_SoundBut - buttonSoundHeight /2, buttonExitWidth, buttonExitHeight);
		BackButton = new Rect(CurBackButtonpos, Screen.height * offsetY_BackBut - buttonBackHeight / 2, buttonBackWidth, buttonBackHeight);

		//основная кнопка
		GUI.skin = skin;
		// This copies the skin's style so the font size change does not alter the shared skin
		// asset.
		GUIStyle style = new GUIStyle(skin.button);
		style.fontSize = Screen.height / 20;
		//при нажатии
		if (GUI.Button (MenuButton1, "Start", style))
		{
			// GetInt returns 0 when the key is missing, so until TutorialCompleted is stored as
			// nonzero, Start loads "Stage" instead of "Stage1".
			if (PlayerPrefs.GetInt("TutorialCompleted") != 0)
			{
				Application.LoadLevel ("Stage1");
				AudioSource.PlayClipAtPoint(menuSound, transform.position);
			}
				
			else
			{
				Application.LoadLevel ("Stage");
				AudioSource.PlayClipAtPoint(menuSound, transform.position);
			}
		}


		if (GUI.Button (MenuButton2, "Credits", style)) 
		{
			CreditButtonPressed = true;
			BackButtonPressed = false;
			AudioSource.PlayClipAtPoint(menuSound, transform.position);
		}

		style = new GUIStyle(skin.box);
		style.fontSize = Screen.height / 15;

		GUI.Box(MenuButton3, "Personal Record: " + PlayerPrefs.GetFloat("MaxScore").ToString(), style);

		//кнопка выхода
		GUI.skin = exitButtonGuiSkin;
		if (GUI.Button (ExitButton, string.Empty)) 
		{
			Application.Quit ();
			AudioSource.PlayClipAtPoint(menuSound, transform.position);
		}

		//включить выклить звук
		if (GlobalSoundScript.Sound)
		{
			GUI.skin = soundButSkin;
			if (GUI.Button(SoundButton, string.Empty)) 
			{
				AudioSource.PlayClipAtPoint(menuSound, transform.position);
				GlobalSoundScript.Sound = false;
				PlayerPrefs.SetInt("SoundStatus", 0);
			}
		}
		
		else
		{
			GUI.skin = NosoundButSkin;
			if (GUI.Button(SoundButton, string.Empty)) 
			{
				AudioSource.PlayClipAtPoint(menuSound, transform.position);
				GlobalSoundScript.Sound = true;		
				PlayerPrefs.SetInt("SoundStatus", 1);
			}
		}

		GUI.skin = backButtonGuiSkin;
		if (GUI.Button(BackButton, string.Empty))
		{
			BackButtonPressed = true;
			CreditButtonPressed = false;
			AudioSource.PlayClipAtPoint(menuSound, transform.position);
		} 

		// With offsetX_CreditsBox = 1.5 on a 1920-wide screen, x = 960 * 1.5 - 960 = 480, which
		// centres the half-width box. The same arithmetic applies to Y.
		if (CreditButtonPressed)
		{
			GUI.skin = creditGuiSkin;
			GUI.Box(new Rect(screenWight * offsetX_CreditsBox - creditsBoxWidth, screenHeight * offsetY_CreditsBox - creitsBoxHeight,
			             creditsBoxWidth, creitsBoxHeight), string.Empty);
			GUILayout.BeginArea(new Rect(screenWight*offsetX_CreditsBox - creditsBoxWidth,
			                             screenHeight * offsetY_CreditsBox - creitsBoxHeight,
			                             creditsBoxWidth,
			                             creitsBoxHeight));
			// scrollPosition is kept in a field so the scroll offset survives between GUI calls.
			// Each Begin call must be matched by its End call in this order.
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(creditsBoxWidth), GUILayout.Height(creitsBoxHeight));
			GUILayout.Label(textCredits);
			GUILayout.EndScrollView();
			GUILayout.EndArea();

		}
		
		

	}
	//АНИМАЦИЯ Кнопок вправо
	void ButtonRightAnimation ()
	{
		//если нужно двигать кнопку
		if (CurMenuBut1Xpos != MenuButXpos) 
		{
			// The button keeps moving until it passes a quarter width beyond the target, then
			// snaps to it. The exact match then stops the outer test from moving it again. For
			// example, with a target of 780 and width 360, any X at or below 690 snaps to 780.
			if (CurMenuBut1Xpos > MenuButXpos - buttonWidth/4) 
			{
				CurMenuBut1Xpos -= Screen.width * 3 * AnimationSpeed * Time.deltaTime;
			} 
			else 
			{	CurMenuBut1Xpos = MenuButXpos;		}
		}
		// The sound icon slides left with the same overshoot-and-snap rule, at one third of the
		// main button speed.
		if (CurSoundButpos != SoundButpos)
		{
			if (CurSoundButpos > SoundButpos - buttonSoundWidth/4) 
			{
				CurSoundButpos -= Screen.width * AnimationSpeed * Time.deltaTime;
			}
			else {CurSoundButpos = SoundButpos;}
		}
		
	}
	void ButtonLeftAnimation ()
	{
		// This mirrors the right-hand slide for buttons that enter from the left, snapping once X
		// reaches the target plus a quarter width.
		if (CurMenuBut2Xpos != MenuButXpos)
		{
			if (CurMenuBut2Xpos < MenuButXpos + buttonWidth/4) 
			{
				CurMenuBut2Xpos += Screen.width * 3 * AnimationSpeed * Time.deltaTime;
			} 
			else 
			{ 	CurMenuBut2Xpos = MenuButXpos; }
		} 

		if (CurExitButpos != ExitButpos)
		{
			if (CurExitButpos < ExitButpos + buttonExitWidth/4) 
			{
				CurExitButpos += Screen.width * AnimationSpeed * Time.deltaTime;
			}
			else{ CurExitButpos = ExitButpos; }
		}
		// Menu mode tells the logo every frame that credits are not shown.
		logo.CreditsButtonPressed = false;
		// After Back is clicked, this slides the back button leftwards and clamps it at its parked
		// position so the inequality test ends.
		if (BackButtonPressed && CurBackButtonpos != -buttonBackWidth)
		{
			CurBackButtonpos -= Screen.width * AnimationSpeed * Time.deltaTime;
			if (CurBackButtonpos < -buttonBackWidth)
			{
				CurBackButtonpos = -buttonBackWidth;
			}
		}
	}
	void CreditsShow()
	{
		// Each exit slide clamps at the off-screen start value, so the inequality checks stop once
		// a button is parked and it can slide in again later.
		if (CurMenuBut1Xpos != Screen.width + buttonWidth)
		{
			CurMenuBut1Xpos += Screen.width * 3 * AnimationSpeed * Time.deltaTime;
			if (CurMenuBut1Xpos > Screen.width + buttonWidth) 
				{ CurMenuBut1Xpos = Screen.width + buttonWidth; }
		}
		
		if (CurSoundButpos != Screen.width + buttonSoundWidth)
		{
			CurSoundButpos += Screen.width * AnimationSpeed * Time.deltaTime;
			if (CurSoundButpos > Screen.width + buttonSoundWidth)
				{ CurSoundButpos = Screen.width + buttonSoundWidth; }
		}
		
		
		if (CurMenuBut2Xpos != -buttonWidth)
		{
			CurMenuBut2Xpos -= Screen.width * 3 * AnimationSpeed * Time.deltaTime;
			if (CurMenuBut2Xpos < -buttonWidth)
				{ CurMenuBut2Xpos = -buttonWidth; }
		}
		
		if (CurExitButpos != -buttonExitWidth)
		{
			CurExitButpos -= Screen.width * AnimationSpeed * Time.deltaTime;
			if (CurExitButpos < -buttonExitWidth) 
				{ CurExitButpos = -buttonExitWidth; }
		}
		// Credits mode tells the logo every frame that credits are shown.
		logo.CreditsButtonPressed = true;

		// The back button enters from the left using the same overshoot-then-snap rule as the menu
		// buttons.
		if (CreditButtonPressed && CurBackButtonpos != BackButtonpos)
		{
			if (CurBackButtonpos < BackButtonpos + buttonBackWidth/4)
			{
				CurBackButtonpos += Screen.width * AnimationSpeed * Time.deltaTime;
			}
			else
			{
				CurBackButtonpos = BackButtonpos;
			}
		} 
	}
}

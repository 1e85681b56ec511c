/*
 * Draws a standalone credits screen with exit, sound and back icons and a scrolling text area, all
 * laid out with immediate-mode GUI on every call and with no animation. The icon rects are
 * recomputed from the screen size each call, so resolution changes take effect at once. The sound
 * icon flips the global sound flag and stores it in PlayerPrefs. The back icon loads the
 * "interface" scene.
 */
using UnityEngine;

public class MenuScriptCredits : MonoBehaviour {
	private GUISkin skin; //обычная кнопка
	private GUISkin exitButtonGuiSkin; //кноаки выхода

	private GUISkin soundButSkin; //кнопка со ВКЛОЧЕННЫМ звуком

	private GUISkin backButtonGuiSkin; //ккнопка назад

	private GUISkin NosoundButSkin; //кнопка со ВЫКЛЮЧЕННЫМ звуком

	private int screenHeight = Screen.height / 2;
	private int screenWight = Screen.width / 2;
	private Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// The credits area is a fixed size in pixels and does not scale with the screen.
	/// </summary>
	private int creitsBoxHeight = 200;
	private int creditsBoxWidth = 600;
	private string textCredits = "Lorem ipsum dolor sit amet, consectetur adipiscing elit.\n" +
								  "Quisque a mauris sit amet neque posuere molestie at laoreet lorem.\n" +
								  "Suspendisse accumsan pretium ante, sit amet tincidunt tortor tempor ac.\n" +
								  " \n" +
								  " \n" +
								  " \n" +
								  "Sed condimentum mi id nisi egestas non vulputate urna porttitor.\n" +
								  "Mauris sed mauris vitae velit imperdiet vulputate ut nec velit.\n" +
								  "Maecenas convallis posuere velit, quis interdum justo mattis vel.\n" +
								  " \n" +
								  " \n" +
								  " \n" +
								  "Aliquam hendrerit ullamcorper dui, a laoreet dolor ornare sit amet.\n" +
								  "Praesent sed odio purus, a convallis tellus.\n" +
								  "Nulla porttitor arcu vel ipsum luctus euismod.\n" +
								  " \n" +
								  " \n" +
								  " \n" +
								  "Duis tincidunt vehicula nisl, nec venenatis velit convallis non.\n" +
								  "Sed semper metus egestas libero venenatis imperdiet.\n" +
								  "Pellentesque venenatis orci nisi, vel fringilla dolor.\n" +
								  " \n" +
								  " \n" +
								  " \n" +
								  "Nam at lacus massa, commodo pellentesque velit.\n" +
								  "In accumsan velit sed nisi aliquam tristique.\n" +
								  "Ut eu quam tellus, eu egestas diam.\n" +
								  " \n" +
								  " \n" +
								  " \n" +
								  "Maecenas vel dui vitae orci accumsan molestie.\n" +
								  "Donec pulvinar metus nec turpis rutrum quis gravida ante dignissim.\n" +
								  "Ut quis justo quis nisl eleifend ornare non at ipsum.";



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
	
	void Start () 
	{

		exitButtonGuiSkin = Resources.Load("GUISkinExitBut") as GUISkin;
		soundButSkin = Resources.Load("GUISkinSoundBut") as GUISkin;
		backButtonGuiSkin = Resources.Load("GUISkinBackBut") as GUISkin;
		NosoundButSkin = Resources.Load("GUISkinNoSoundBut") as GUISkin;

	}

	void OnGUI ()

	{
		// These sizes are local and recomputed on every call, so they always match the current
		// Screen.width.
		int buttonExitWidth = Screen.width / 20;
		int buttonExitHeight = buttonExitWidth;

		int buttonSoundWidth = Screen.width / 20;
		int buttonSoundHeight = buttonSoundWidth;

		int buttonBackWidth = Screen.width / 20;
		int buttonBackHeight = buttonBackWidth;


		//кнопка выхода
		GUI.skin = exitButtonGuiSkin;
		if (GUI.Button (new Rect (Screen.width * offsetX_ExitBut - buttonExitWidth / 2, Screen.height * offsetY_ExitBut - buttonExitHeight / 2,
		                          buttonExitWidth, buttonExitHeight), string.Empty))
		{
			Application.Quit ();
		}

		//кнопка звука
		GUI.skin = GlobalSoundScript.Sound ? soundButSkin : NosoundButSkin;
		if (GUI.Button(new Rect(Screen.width * offsetX_SoundBut - buttonSoundWidth / 2,
		                        Screen.height * offsetY_SoundBut - buttonSoundHeight / 2, 
		                        buttonExitWidth, buttonExitHeight), string.Empty)) 
		{
			// This flips the flag, then stores 1 for on and 0 for off under "SoundStatus" so the
			// choice persists.
			GlobalSoundScript.Sound = !GlobalSoundScript.Sound;
			PlayerPrefs.SetInt("SoundStatus", GlobalSoundScript.Sound ? 1 : 0);
		}
		
		GUI.skin = backButtonGuiSkin;
		if (GUI.Button(new Rect(Screen.width*offsetX_BackBut - buttonBackWidth/2,
		                        Screen.height*offsetY_BackBut - buttonBackHeight/2,
		                        buttonBackWidth, buttonBackHeight), string.Empty))
		{
			Application.LoadLevel("interface");
		}

		// A null skin makes the scroll area use Unity's default skin instead of the back icon's
		// skin set just above.
		GUI.skin = null;	
		// With offsetX_CreditsBox = 1.5 on a 1920-wide screen, x = 960 * 1.5 - 600 = 840, which
		// centres the 600-pixel box.
		GUILayout.BeginArea(new Rect(screenWight*offsetX_CreditsBox - creditsBoxWidth,
		                             screenHeight*offsetY_CreditsBox - creitsBoxHeight,
		                             creditsBoxWidth,
		                             creitsBoxHeight));
		// The stored scrollPosition keeps the offset between calls. The Begin and End calls must
		// stay paired and nested.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(creditsBoxWidth), GUILayout.Height(creitsBoxHeight));
		GUILayout.Label(textCredits);
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}
}

/*
 * Draws the bird selection screen: a background, four bird cards with click areas, lock icons and
 * a back button. Start caches the screen size, reads the unlocked level count from PlayerPrefs,
 * and assigns card textures to the styles. OnGUI loads the scene named after a clicked bird if
 * that count allows it. Duck is always playable; Pigeon, Seagull and Crow need a stored Level of
 * at least 2, 3 and 4.
 */
using UnityEngine;
using System.Collections;

public class SelectionBird : MonoBehaviour {
	int w;
	int h;
	
	public Texture2D BG;
	
	public GUIStyle PlayHide;
	public GUIStyle Play;
	
	
	public GUIStyle Duck;
	public GUIStyle Pigeon;
	public GUIStyle Seagull;
	public GUIStyle Crow;
	public  GUIStyle mLockStyle;
	
	
	private Rect DuckRect;
	private Rect PigeonRect;
	private Rect CrowRect;
	private Rect SeagullRect;
	
	private Rect PlayRect;
	
	public Texture2D Tittle;
	
	public Texture2D LoadingTex;
	
	private Texture2D Bird;
	
	private bool Loading;
	private bool playCheck = false;
	
	private string levelName;
	public GUISkin guiSkin;
	
	public AudioClip playClickSound;
	/// <summary>
	/// Read once from the PlayerPrefs key Level in Start; a missing key gives 0, which leaves only
	/// Duck open.
	/// </summary>
	int highest_level_achieved;
	public Texture2D backBtn;
	
	void Start()
	{
		AdsManager.ShowBanner();
		AdsManager.ShowHeyzapInterstitial();
		// Screen size is cached once, so all rects built here keep the size seen at Start.
		w =Screen.width;
		h =Screen.height;
		
		
		levelName ="Duck";
		playCheck =false;
		Loading =false;
		
		highest_level_achieved= PlayerPrefs.GetInt("Level");
		
		// Card height is taken from screen width, so cards keep their shape on any aspect ratio;
		// at 1280x720, Duck gets (140.8, 93.6, 294.4, 256).
		DuckRect  		= 	new Rect(w*0.11f,h*0.13f,w*0.23f,w*0.2f);			
		PigeonRect 		=  	new Rect(w*0.48f,h*0.12f,w*0.23f,w*0.2f);
		SeagullRect		=	new Rect(w*0.33f,h*0.5f,w*0.23f,w*0.2f);
		CrowRect		=	new Rect(w*0.7f,h*0.5f,w*0.23f,w*0.2f);
		
		
		
		Duck.normal.background = Resources.Load("Bird Selection/Duck") as Texture2D ;
		Duck.hover.background = Resources.Load("Bird Selection/Duck") as Texture2D;
		Duck.active.background = Resources.Load("Bird Selection/Duck") as Texture2D;
		
		Pigeon.normal.background = Resources.Load("Bird Selection/Pigeon") as Texture2D ;
		Pigeon.hover.background = Resources.Load("Bird Selection/Pigeon") as Texture2D;
		Pigeon.active.background = Resources.Load("Bird Selection/Pigeon") as Texture2D;
		
		
		Crow.normal.background = Resources.Load("Bird Selection/Crow") as Texture2D ;
		Crow.hover.background = Resources.Load("Bird Selection/Crow") as Texture2D;
		Crow.active.background = Resources.Load("Bird Selection/Crow") as Texture2D;
		
		Seagull.normal.background = Resources.Load("Bird Selection/Seagull") as Texture2D ;
		Seagull.hover.background = Resources.Load("Bird Selection/Seagull") as Texture2D;
		Seagull.active.background = Resources.Load("Bird Selection/Seagull") as Texture2D;
	
		
		Play.normal.background = Resources.Load("Playy") as Texture2D;
		Play.hover.background = Resources.Load("Playy") as Texture2D;
		Play.active.background = Resources.Load("Playy") as Texture2D;
		
		mLockStyle.normal.background = Resources.Load("Bird Selection/lock") as Texture2D;
		PlayHide.normal.background = Resources.Load("Play_locked") as Texture2D;
	}
	
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,w,h),BG);
		 
		 // The boxes draw the card art; the buttons that follow reuse the same rects to catch
		 // clicks.
		 GUI.Box (DuckRect,string.Empty,Duck);			
		 GUI.Box (PigeonRect,string.Empty,Pigeon);
		 GUI.Box (SeagullRect,string.Empty,Seagull);
		 GUI.Box (CrowRect,string.Empty,Crow);
		 
		if(GUI.Button(DuckRect,Bird,guiSkin.customStyles[0]))
		{
			print("weapon "+PlayerPrefs.GetString("Player"));
			AudioSource.PlayClipAtPoint(playClickSound,transform.position);
			Loading = true;
			levelName ="Duck";
			Application.LoadLevel(levelName);
			print("ducksniper");
		}
		
		// The click sound plays even when the bird is locked; only the scene load is gated.
		if(GUI.Button(PigeonRect,Bird,guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint(playClickSound,transform.position);
			if(highest_level_achieved >=2)
			{
				Loading =true;
			 	levelName ="Pigeon";
				Application.LoadLevel(levelName);
			}
			
		}
		
		if(GUI.Button(SeagullRect,Bird,guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint(playClickSound,transform.position);
			if(highest_level_achieved >=3)
			{
				Loading=true;
				levelName = "Seagull";
				Application.LoadLevel(levelName);
			}
		}
			
		if(GUI.Button(CrowRect,Bird,guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint(playClickSound,transform.position);
			if(highest_level_achieved >= 4)
			{
				Loading =true;
				levelName = "Crow";
				
				Application.LoadLevel(levelName);
			}
			
		}
		if(GUI.Button (new Rect(Screen.width * 0.02f, Screen.height * 0.68f,
			                        Screen.width * 0.15f, Screen.height * 0.15f), backBtn,guiSkin.customStyles[0]))
		{
			Application.LoadLevel("MainMenu");
		}
		
		// Lock icons are drawn after the buttons so they appear over the cards, using the same
		// thresholds as the click checks.
		if(highest_level_achieved < 2)
		{
			 GUI.Box (new Rect(w*0.64f,h*0.35f,w*0.08f,w*0.08f),string.Empty,mLockStyle);
		}
		if(highest_level_achieved < 3)
		{
			 GUI.Box (new Rect(w*0.33f,h*0.69f,w*0.08f,w*0.08f),string.Empty,mLockStyle);
		}
		if(highest_level_achieved < 4)
		{
			 GUI.Box (new Rect(w*0.7f,h*0.69f,w*0.08f,w*0.08f),string.Empty,mLockStyle);
		}
		// Shown after any unlocked bird is clicked.
		if(Loading)
		{
			GUI.DrawTexture(new Rect(w*0.75f,h*0.4f,w*0.23f,h*0.08f),LoadingTex);
			
		}
	
	}
	/// <summary>
	/// Coroutine that shows the device's large activity spinner for 5 seconds and then hides it.
	/// </summary>
	IEnumerator showLoadingLevels()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(5.0f);
		Handheld.StopActivityIndicator();
	}
}

/*
 * Runs a timed bird-shooting round and its immediate-mode HUD. Awake resets the saved wave and
 * score and applies the saved sound setting. Start loads textures, caches the five wave objects
 * and sets up wave 1 for the loaded scene. Update counts down the round clock, toggles pause on
 * Escape and advances waves as the saved score passes thresholds. OnGUI shows the objective for an
 * intro delay, then draws counters and the pause, level-complete and game-over panels. Static
 * flags and counters are shared with other scripts, and PlayerPrefs keys carry score and wave
 * between them.
 */
using UnityEngine;
public class GameGUI : MonoBehaviour
{
	public GUIStyle Pauselogo;
	
	
	Texture2D transparentBG;
	Texture2D pauseDB;
	Texture2D GameOverDB;
	Texture2D LevelCompleteDB;
	Texture2D texResume;
	/// <summary>
	/// Set in Start from the loaded scene's name and compared against Duck, Pigeon, Seagull and
	/// Crow to choose the objective image, the start pose and the next scene.
	/// </summary>
	public static string levelName=string.Empty;
	
	Texture2D ButtonStand2;
	Texture2D ButtonStand3;
	Texture2D texRestart;
	Texture2D texMainMenu;
	
	Texture2D next;
	
	Texture2D ScoreBG;
	Texture2D Objective;
	Texture2D TargetIcon;
	Texture2D ScoreIcon;
	Texture2D WavepointIcon;
	Texture2D ClockIcon;
	

	/// <summary>
	/// OnGUI draws banners for showNextWave and showFinalWave; Start clears all three flags.
	/// </summary>
	public static bool showNextWave;
	public static bool showHeadShoot;
	public static bool showFinalWave;
	Texture2D texNextWave;
	Texture2D texFinalWave;
	Texture2D texGameOver;
	
	/// <summary>
	/// Birds counted in the current wave and that wave's target; WaveReset zeroes the first and
	/// sets the second, and OnGUI shows them as Bird/TotalBirds.
	/// </summary>
	public static int Bird;
	public static int TotalBirds;
	/// <summary>
	/// These are static, so their values outlive a scene reload; Start therefore sets all three
	/// back to false.
	/// </summary>
	public static bool isPause;
	public static bool isGameOver;
	public static bool isLevelComplete;
	/// <summary>
	/// Becomes true in OnGUI once the intro delay in startTime has run out; until then Update skips
	/// the clock, Escape and wave checks.
	/// </summary>
	bool isStart;
	
	
	GameObject wavePoint1;
	GameObject wavePoint2;
	GameObject wavePoint3;
	GameObject wavePoint4;
	GameObject wavePoint5;
	
	public GUISkin guiSkin;
	float temp;
	/// <summary>
	/// Time.time when the last pause began, and a running sum of paused time; the countdown does
	/// not read them, because it stops simply by Update skipping it while paused.
	/// </summary>
	float PauseStrt,PauseEnd;
	public static int hitted;
	int total;
	float displayMinutes;
	float displaySeconds;
	float roundedRestSeconds;
	/// <summary>
	/// Seconds the objective image stays up before play starts, and seconds left in the current
	/// wave; WaveReset overwrites TotalTime for each wave.
	/// </summary>
	float startTime = 5f;
	float TotalTime = 10f;
	
	// Use this for initialization
	void Awake()
	{
		// Awake runs before Start, so WavePoints is already 1 when Start calls WaveReset(1), which
		// does not increment it; CurrentScore starts every scene at zero.
		PlayerPrefs.SetInt("WavePoints",1);
		PlayerPrefs.SetInt("CurrentScore",0);
		PlayerPrefs.Save();
		// Only the exact values enabled and muted change the listener here; any other or missing
		// value leaves it as it was.
		if(PlayerPrefs.GetString("Sound") == "enabled")
		{
			AudioListener.pause = false;
		}
		if(PlayerPrefs.GetString("Sound") == "muted")
		{
			AudioListener.pause = true;
		}
	}
	void Start ()
	{
		AdsManager.ShowBanner();
		// Unlike Awake, any value other than enabled, including a missing key, pauses audio.
		if(PlayerPrefs.GetString("Sound") == "enabled")
		{
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = true;
		}
		isPause = false;
		isGameOver = false;
		isLevelComplete = false;
		// Game over sets the global time scale to 0, and that survives a scene load, so a
		// restarted level must set it back to 1.
		Time.timeScale = 1;
		
		isStart = false;
		
		// Font size follows the shorter screen side: on 1920x1080, GetFontSize(36) gives 1080 / 36
		// = 30.
		guiSkin.customStyles[0].fontSize = GetFontSize (36);
		guiSkin.customStyles[0].normal.textColor=Color.white;
		
		
		ButtonStand2 =Resources.Load("Stand2") as Texture2D;
		ButtonStand3 =Resources.Load("Stand3") as Texture2D;
		Pauselogo.normal.background=Resources.Load("HUD/Bt_Pause") as Texture2D ;
		Pauselogo.hover.background=Resources.Load("HUD/Bt_Pause") as Texture2D;
		Pauselogo.active.background=Resources.Load("HUD/Bt_Pause") as Texture2D;
		
		pauseDB 	= 	Resources.Load("HUD/Game-Paused") as Texture2D;
		GameOverDB 	= 	Resources.Load("HUD/game-Over") as Texture2D;
		LevelCompleteDB = 	Resources.Load("HUD/Level Compelete") as Texture2D;
		texResume 	= 	Resources.Load("HUD/resume") as Texture2D;
		
		texRestart 	= 	Resources.Load("HUD/retry") as Texture2D;
		texMainMenu 	= 	Resources.Load("HUD/menu") as Texture2D;
		next 	= 	Resources.Load("HUD/Next") as Texture2D;
		
		ScoreBG 		= 	Resources.Load("BackBoard") as Texture2D;
		
		
		
		
		TargetIcon	= 	Resources.Load("HUD/Bird") as Texture2D;
		ClockIcon	= 	Resources.Load("HUD/Time") as Texture2D;
		ScoreIcon	= 	Resources.Load("HUD/Scorebg") as Texture2D;
		WavepointIcon	= 	Resources.Load("HUD/Target") as Texture2D;
		
		texNextWave = Resources.Load("HUD/NewWaves") as Texture2D;
		texFinalWave = Resources.Load("HUD/FinalWave") as Texture2D;
		
		// GameObject.Find only returns active objects, so all five must be active when the scene
		// starts; the references are cached because WaveReset deactivates them straight after.
		wavePoint1 = GameObject.Find("Wave1");
		wavePoint2 = GameObject.Find("Wave2");
		wavePoint3 = GameObject.Find("Wave3");
		wavePoint4 = GameObject.Find("Wave4");
		wavePoint5 = GameObject.Find("Wave5");
		
		// Must be set before WaveReset(1), which picks the objective texture and start pose from
		// this name.
		levelName = Application.loadedLevelName;
		
		
		WaveReset(1);
		showNextWave = false;
		showHeadShoot = false;
		showFinalWave = false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isStart)
		{
			if(!isPause && !isGameOver && !isLevelComplete)
			{
				// TotalTime shrinks by frame time and is rounded up before display. With 75.2 s
				// left, the value becomes 76, which is shown as 01:16.
				TotalTime -= Time.deltaTime;
				roundedRestSeconds = Mathf.CeilToInt(TotalTime);
				if(roundedRestSeconds > 0)
				{
					displaySeconds = roundedRestSeconds % 60;
					displayMinutes = (int)(roundedRestSeconds/60);
				}
				else if(roundedRestSeconds <= 0  && !isPause)
				{
					isGameOver = true;
					AdsManager.ShowAdmobInterstitial();
					displaySeconds = 0.0f;
					displayMinutes = 0.0f;
					Time.timeScale = 0;
				}
			}
			
			// Escape toggles pause unless the round is over; pausing only sets this flag, and the
			// time scale stays at 1.
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				if(!isGameOver)
				{
					isPause = !isPause;
					if(isPause)
					{
						//Loading pause Ads
						AdsManager.ShowAdmobInterstitial();
						PauseStrt = Time.time;
					}
					if(!isPause)
					{
						isPause = false;
						PauseEnd = Time.time - PauseStrt+PauseEnd;
					}
					
				}
			}
			
			// Each check needs the exact previous WavePoints value, and WaveReset raises
			// WavePoints by one, so each threshold fires once and waves go 2, 3, 4, 5 in order.
			// The checks run in sequence within one frame, so a score of 41 on wave 1 passes
			// through waves 2 and 3 and lands on wave 4.
			if(PlayerPrefs.GetInt("CurrentScore") > 5 && PlayerPrefs.GetInt("WavePoints") == 1)
			{
				WaveReset(2);
			}
			
			if(PlayerPrefs.GetInt("CurrentScore") > 20 && PlayerPrefs.GetInt("WavePoints") == 2)
			{
				WaveReset(3);
			}
			
			if(PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 3)
			{
				WaveReset(4);
			}
			
			if(PlayerPrefs.GetInt("CurrentScore") > 65  && PlayerPrefs.GetInt("WavePoints") == 4)
			{
				WaveReset(5);
			}
		}
		
		
	}
	/// <summary>
	/// Sets up a wave. It clears the bird count, shows only that wave's object, sets the time limit
	/// and bird target, moves the object this script is on, and records the best score.
	/// </summary>
	void WaveReset(int wave)
	{
		Bird=0;
		
		// All five are hidden first, so exactly one wave object is active after the branch; a wave
		// number outside 1 to 5 leaves all five hidden.
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		
		if(wave == 1)
		{
			TotalTime = 50;
			TotalBirds = 2;
			wavePoint1.SetActive(true);
			// Only wave 1 chooses the objective image; a scene name not listed here leaves
			// Objective and the pose unchanged. Rotation is set for every level except Duck.
			if(levelName == "Duck")
			{
				print("duck");
				Objective = Resources.Load("HUD/DuckText") as Texture2D;
				transform.position = new Vector3(147,33,260);
			}
			else if(levelName == "Pigeon")
			{
				Objective = Resources.Load("HUD/PigonText") as Texture2D;
				transform.position = new Vector3(156,22,274);
				transform.eulerAngles = new Vector3(0,-10,0);
			}
			else if(levelName == "Seagull")
			{
				Objective = Resources.Load("HUD/SeagullText") as Texture2D;
				transform.position = new Vector3(197,21,246);
				transform.eulerAngles = new Vector3(0,50,0);
			}
			else if(levelName == "Crow")
			{
				Objective = Resources.Load("HUD/CrowText") as Texture2D;
				transform.position = new Vector3(197,21,246);
				transform.eulerAngles = new Vector3(0,50,0);
			}
		}
		else if(wave == 2)
		{
			TotalTime = 60;
			TotalBirds = 3;
			wavePoint2.SetActive(true);
			
			// Wave 2 moves this object to a different spot for each level, and Seagull and Crow
			// share one spot; waves 3 to 5 use the same spot for every level.
			if(levelName == "Duck")
			{
				transform.position = new Vector3(170,26,252);
			}
			else if(levelName == "Pigeon")
			{
				transform.position = new Vector3(165,27,268);
			}
			else if(levelName == "Seagull" || levelName == "Crow")
			{
				transform.position = new Vector3(152,28,242);
			}
		}
		else if(wave == 3)
		{
			TotalTime = 80;
			transform.position = new Vector3(167,16.489f,302);
			TotalBirds = 4;
			wavePoint3.SetActive(true);
		}
		else if(wave == 4)
		{
			TotalTime = 100;
			transform.position = new Vector3(177,22.489f,229);
			TotalBirds = 5;
			wavePoint4.SetActive(true);
		}
		else if(wave == 5)
		{
			TotalTime = 105;
			transform.position = new Vector3(174,28,243);
			TotalBirds = 6;
			wavePoint5.SetActive(true);
		}
		// Wave 1 skips this because Awake already stored 1. Later waves raise the stored value,
		// which stops Update's threshold checks from firing again.
		if(wave != 1)
		{
			PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();
		}
		// TotalCash keeps the highest CurrentScore seen when a wave starts.
		if(PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("TotalCash"))
		{
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("CurrentScore"));
		}
		
		
	}
	
	void OnGUI()
	{
		// The objective is drawn for startTime seconds. OnGUI runs once per GUI event, which can
		// be several times a frame, and each run subtracts deltaTime.
		if(startTime > 0)
		{
			startTime -= Time.deltaTime;
			isStart = false;
			GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.3f,
			                         Screen.width * 0.4f, Screen.height * 0.4f), Objective);
		}
		else
		{
			// Setting isStart here is what lets Update start the clock and the wave checks.
			isStart = true;
		}
		
		if(showNextWave)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.05f,
			                         Screen.width*0.2f, Screen.height*0.15f), texNextWave);
		}
		if(showFinalWave)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.05f,
			                         Screen.width*0.2f, Screen.height*0.15f), texFinalWave);
		}
		
		if(isStart)
		{
			// The pause button is square, sized from screen width on both sides; it pauses and
			// records the start time, as Escape does.
			if(GUI.Button(new Rect(Screen.width *0.9f, Screen.height*0.02f,
			                       Screen.width*0.08f, Screen.width*0.08f),string.Empty,Pauselogo))
			{
				isPause = true;
				PauseStrt = Time.time;
				
				//Loading pause Ads
				AdsManager.ShowAdmobInterstitial();
			}
			
			// HUD counters are hidden while any panel is up; score and wave number are read
			// straight from PlayerPrefs on every GUI event.
			if(!isPause && !isGameOver && !isLevelComplete)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.02f,
				                         Screen.width*0.12f, Screen.height*0.05f), TargetIcon);
				GUI.Label(new Rect(Screen.width*0.08f, Screen.height*0.023f, Screen.width*0.05f,Screen.height*0.06f),Bird+"/"+TotalBirds,guiSkin.customStyles[0]);
				
				GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.08f,
				                         Screen.width*0.12f, Screen.height*0.05f), ScoreIcon);
				GUI.Label(new Rect(Screen.width*0.08f, Screen.height*0.083f, Screen.width*0.05f,Screen.height*0.06f),string.Empty+PlayerPrefs.GetInt("CurrentScore"),guiSkin.customStyles[0]);
				
				GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.14f,
				                         Screen.width*0.12f, Screen.height*0.05f), WavepointIcon);
				GUI.Label(new Rect(Screen.width*0.08f, Screen.height*0.15f, Screen.width*0.05f,Screen.height*0.06f),string.Empty+PlayerPrefs.GetInt("WavePoints"),guiSkin.customStyles[0]);
				
				GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.2f,
				                         Screen.width*0.12f, Screen.height*0.05f), ClockIcon);
				// Minutes and seconds come from Update and are padded to two digits, so 1 and 16
				// give 01:16.
				GUI.Label(new Rect(Screen.width*0.07f, Screen.height*0.208f, Screen.height*0.05f,Screen.height*0.06f),string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds),guiSkin.customStyles[0]);
			}
			// Pause, level complete and game over each draw full-screen art plus buttons; Retry
			// reloads the current scene index and Menu loads scene 0.
			if(isPause)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pauseDB);
				if(GUI.Button(new Rect(Screen.width*0.33f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f), texResume,guiSkin.customStyles[0]))
				{
					isPause = false;
					PauseEnd = Time.time - PauseStrt+PauseEnd;
					
				}
				if(GUI.Button(new Rect(Screen.width*0.48f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f),texRestart,guiSkin.customStyles[0]))
				{
					isPause = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f), texMainMenu,guiSkin.customStyles[0]))
				{
					isPause = false;
					Application.LoadLevel(0);
				}
			}
			if(isLevelComplete)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LevelCompleteDB);
				if(GUI.Button(new Rect(Screen.width*0.33f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f), next,guiSkin.customStyles[0]))
				{
					isLevelComplete =false;
					// Next follows the order Duck, Pigeon, Seagull, Crow; from Crow no scene is
					// loaded and only the flag is cleared.
					if(levelName == "Duck")
					{
						Application.LoadLevel("Pigeon");
					}
					else if(levelName == "Pigeon")
					{
						Application.LoadLevel("Seagull");
					}
					else if(levelName == "Seagull")
					{
						Application.LoadLevel("Crow");
					}
					
				}
				if(GUI.Button(new Rect(Screen.width*0.48f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f),texRestart,guiSkin.customStyles[0]))
				{
					isLevelComplete = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f), texMainMenu,guiSkin.customStyles[0]))
				{
					isLevelComplete =false;
					Application.LoadLevel(0);
				}
			}
			
			if(isGameOver)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GameOverDB);
				if(GUI.Button(new Rect(Screen.width*0.38f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f),texRestart,guiSkin.customStyles[0]))
				{
					isGameOver = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(Screen.width*0.56f, Screen.height*0.45f,
				                       Screen.width*0.15f, Screen.height*0.15f), texMainMenu,guiSkin.customStyles[0]))
				{
					isGameOver = false;
					Application.LoadLevel(0);
				}
			}
		}
	}
	
	/// <summary>
	/// Integer division of the shorter screen side by Ratio, so larger ratios give smaller fonts.
	/// </summary>
	int GetFontSize (int Ratio) {
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}
}

/*
 * Keeps one manager object alive across scene loads. It holds level progress and per-level results
 * for a basketball mode, a bowling best score, audio toggles and screen orientation. Awake builds
 * the fixed pass thresholds and detects the device. It then restores settings from PlayerPrefs or,
 * on first run, writes the defaults there. A finished level is reported through SetLevelScore,
 * which scores it via isPassed, may unlock the next level and keeps the best run per level in
 * memory. A separate text file of best scores is written by WriteHighestScore and read back by
 * ReadHighestScore.
 */
using UnityEngine;
using System.IO;

public class Manager : MonoBehaviour
{
	/// <summary>
	/// Sizes every per-level array in Awake and bounds the loops over them; LoadBasketBallScore
	/// later replaces it with the value stored in PlayerPrefs.
	/// </summary>
	int maxLevel = 9;
	/// <summary>
	/// 1-based number of the highest unlocked level; SetLevelScore raises it and clamps it to
	/// restricted_level and maxLevel.
	/// </summary>
	int basketBall_highestLevel = 1;
	int selectedLevel = 1;
	/// <summary>
	/// Ceiling for the unlocked level, applied in SetLevelScore and GetHighestLevel.
	/// </summary>
	int restricted_level = 9;
	
	bool isHighGraphic = false;
	bool isHighResolution = false;
	bool isIpad = false;
	
	public float volumeLevel = 0.5f;
	bool soundOn = true;
	bool musicOn = true;
	
	float score_weight = 0.8f;
	float time_weight = 0.2f;

	
	int min_time_one_ball = 10;
	
	int multiply_const = 100;
	
	int max_ball = 10;
	/// <summary>
	/// Scoring rule shared by isPassed, the pass thresholds and ReadHighestScore: each ball adds
	/// pts_gain_per_ball points and each second of play takes away pts_reduce_per_second.
	/// </summary>
	int pts_reduce_per_second = 1;
	int pts_gain_per_ball = 100;
	
	/// <summary>
	/// One basketball level result. points is derived from score and timeFinish inside this class
	/// rather than set by callers. average_time is only used in the pass thresholds.
	/// </summary>
	public struct GameRecord 
	{
		public float timeFinish;
		public int score;
		/// <summary>
		/// Set to true only in SetLevelScore, when a pass unlocks a level.
		/// </summary>
		public bool isPassed;
		public int totalBonus;
		
		public int points;
		public int average_time;
	};
	
	public struct BowlingRecord 
	{
		public int score;
		public int strike;
	};
	
	/// <summary>
	/// All three arrays are indexed by level minus one: the latest run, the fixed pass threshold
	/// and the best run for each level.
	/// </summary>
	public Manager.GameRecord[] basketBallGame;
	public Manager.GameRecord[] basketBallPassScore;
	
	public Manager.GameRecord[] basketBallHighestScore;
	public Manager.BowlingRecord bowlingGame;
	public Manager.BowlingRecord bowlingHighestScore;
	
	//For highest score file
	string filename;
	
	bool isGameCenterAvailable = false;
	bool isPlayerAuthenticated = false;
	bool isPlayerLoggedOut = false;

	ScreenOrientation screenOrientation;
	
	OpenFeintFacade openFeint;
	
	string name = "Cosmic Ball";
	string key = "YOUR_OPENFEINT_KEY";
	string secret = "YOUR_OPENFEINT_SECRET";
	string id = "YOUR_OPENFEINT_APP_ID";
	
	
	//Use this for initialization
	void Awake()
	{
		Debug.Log("Manager created");
		
		DontDestroyOnLoad(this.gameObject);
		
		// The highest-score text file lives in the platform's persistent data folder.
		filename = Application.persistentDataPath + "/HighestScore.txt";
		
		basketBallGame =  new Manager.GameRecord[maxLevel];
		
		basketBallPassScore = new Manager.GameRecord[maxLevel];
		basketBallHighestScore = new Manager.GameRecord[maxLevel];
		
		
		bowlingHighestScore.score = 0;
		bowlingHighestScore.strike = 0;
		
		for (int i = 0; i < maxLevel; i++)
		{
			basketBallGame[i].timeFinish = -1; /* Default -1 Means not complete this level */
			basketBallGame[i].score = 0;
			basketBallGame[i].isPassed = false;
			basketBallGame[i].totalBonus = 0;
			
			basketBallHighestScore[i].timeFinish = -1; /* Default -1 Means not complete this level */
			basketBallHighestScore[i].score = 0;
			basketBallHighestScore[i].isPassed = false;
		}
		
		
		// Pass points are 100 per ball minus 30 seconds per ball at 1 point per second, so level 1
		// needs 700 - 210 = 490, levels 2 to 7 need 800 - 240 = 560, and level 8 needs 900 - 270 =
		// 630.
		basketBallPassScore[0].timeFinish = 300;
		basketBallPassScore[0].score = 7;
		basketBallPassScore[0].average_time = 30; //X time per b score
		basketBallPassScore[0].points = pts_gain_per_ball * basketBallPassScore[0].score - (int)basketBallPassScore[0].average_time * pts_reduce_per_second *  basketBallPassScore[0].score;
		
		basketBallPassScore[1].timeFinish  = 300;
		basketBallPassScore[1].score = 8;
		basketBallPassScore[1].average_time = 30; //X time per b score
		basketBallPassScore[1].points = pts_gain_per_ball * basketBallPassScore[1].score - (int)basketBallPassScore[1].average_time * pts_reduce_per_second *  basketBallPassScore[1].score;
		
		basketBallPassScore[2].timeFinish = 300;
		basketBallPassScore[2].score = 8;
		basketBallPassScore[2].average_time = 30; //X time per b score
		basketBallPassScore[2].points = pts_gain_per_ball * basketBallPassScore[2].score - (int)basketBallPassScore[2].average_time * pts_reduce_per_second *  basketBallPassScore[2].score;
		
		basketBallPassScore[3].timeFinish = 300;
		basketBallPassScore[3].score = 8;
		basketBallPassScore[3].average_time = 30; //X time per b score
		basketBallPassScore[3].points = pts_gain_per_ball * basketBallPassScore[3].score - (int)basketBallPassScore[3].average_time * pts_reduce_per_second *  basketBallPassScore[3].score;
		
		basketBallPassScore[4].timeFinish = 300;
		basketBallPassScore[4].score = 8;
		basketBallPassScore[4].average_time = 30; //X time per b score
		basketBallPassScore[4].points = pts_gain_per_ball * basketBallPassScore[4].score - (int)basketBallPassScore[4].average_time * pts_reduce_per_second *  basketBallPassScore[4].score;
		
		
		basketBallPassScore[5].timeFinish = 300;
		basketBallPassScore[5].score = 8;
		basketBallPassScore[5].average_time = 30; //X time per b score
		basketBallPassScore[5].points = pts_gain_per_ball * basketBallPassScore[5].score - (int)basketBallPassScore[5].average_time * pts_reduce_per_second *  basketBallPassScore[5].score;
		
		basketBallPassScore[6].timeFinish = 300;
		basketBallPassScore[6].score = 8;
		basketBallPassScore[6].average_time = 30; //X time per b score
		basketBallPassScore[6].points = pts_gain_per_ball * basketBallPassScore[6].score - (int)basketBallPassScore[6].average_time * pts_reduce_per_second *  basketBallPassScore[6].score;		
		
		basketBallPassScore[7].timeFinish = 300;
		basketBallPassScore[7].score = 9;
		basketBallPassScore[7].average_time = 30; //X time per b score
		basketBallPassScore[7].points = pts_gain_per_ball * basketBallPassScore[7].score - (int)basketBallPassScore[7].average_time * pts_reduce_per_second *  basketBallPassScore[7].score;			
		
		basketBallPassScore[8].timeFinish = 300;
		basketBallPassScore[8].score = 16;
		basketBallPassScore[8].average_time = 30; //X time per b score
		// The last level doubles the ball gain: 100 * 16 * 2 - 30 * 16 = 3200 - 480 = 2720 points.
		basketBallPassScore[8].points = pts_gain_per_ball * basketBallPassScore[8].score*2 - (int)basketBallPassScore[8].average_time * pts_reduce_per_second *  basketBallPassScore[8].score;			
		
		isHighGraphic = true;
		isHighResolution = true;
		
		// Treated as an iPad when Unity reports a first-generation iPad, or when the generation is
		// unknown but either screen side is 1024 pixels.
		if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || (iPhoneSettings.generation == iPhoneGeneration.Unknown && (Screen.currentResolution.width == 1024 || Screen.currentResolution.height== 1024)))
		{
			isIpad = true;
		}
		
		// Runs after the defaults above so saved values replace them, and before the music check
		// so a saved music-off setting keeps the track silent.
		LoadData();
		
		if (musicOn)
		{
			audio.Play();
		}
	}
	
	
	/// <summary>
	/// Clears the bowling best and level progress and persists both; the per-level records in
	/// memory and the highest-score file are left as they are.
	/// </summary>
	public void ResetData()
	{
		bowlingHighestScore.score = 0;
		bowlingHighestScore.strike = 0;
		
		
		
		basketBall_highestLevel = 1;
		selectedLevel = 1;
		
		SaveBasketBallScore();
		SaveBowlingScore();
	}
	
	void LoadData()
	{
		// The max-level key doubles as a first-run marker: when it is absent, every current
		// default is written so later launches take the load path.
		if (!PlayerPrefs.HasKey("BasketBallMaxLevel"))
		{
			Debug.Log("SaveDate then return");
			SaveData();
			return;
		}
		
		Debug.Log("Start LoadData");
		
		LoadBasketBallScore();
		LoadBowlingScore();
		
		LoadMusic();
		LoadSoundFX();
		
		LoadScreenOrientation();
				
	}
	
	void SaveData()
	{
		SaveBasketBallScore();
		SaveBowlingScore();
		
		SaveMusic();
		SaveSoundFX();
		
		SaveScreenOrientation();
	}
	
	
	/// <summary>
	/// Starts the AudioSource only when it is idle, so repeated calls don't restart the track.
	/// </summary>
	public void PlayMusic()
	{
		if (!audio.isPlaying)
			audio.Play();
	}
	
	public void StopMusic()
	{
		audio.Stop();
	}
		
	public void RegisterListener()
    {
    }
	
		
	void Start()
	{	
		// openFeint exists only once Start has run, so the OF wrappers below need Start to have
		// happened first.
		openFeint = new OpenFeintFacade();
		openFeint.init(name, key, secret, id);
	}
	
	//OpenFeint
	public bool OFIsUserLogin()
	{
		return openFeint.isUserLoggedIn();
	}
	
	public bool OFIsInitialized()
	{
		return openFeint.isInitialized();
	}
	
	public void OFSubmitScore (string leaderboard, int score)
	{
		openFeint.SubmitScore(leaderboard, score);
	}

	public void OFSubmitAchievement(int achievementID)
	{
		openFeint.SubmitAchievement(achievementID);
	}
	
	public void OFOpenDashboard()
	{
		openFeint.OpenDashboard();
	}
	
	void OnDisable()
	{
	}
	
    public bool IsGameCenterAvailable()
    {
		return isGameCenterAvailable;
    }
	
	public bool IsPlayerAuthenticated()
	{
		return isPlayerAuthenticated;
	}
	
	public int getMaxLevel()
	{
		return maxLevel;
	}
	
	public void SaveBowlingScore(int score, int strike)
	{
		// A stored score of 0 counts as empty. A tie does not replace the record, so an equal
		// score keeps the earlier strike count.
		if (bowlingHighestScore.score == 0 || score > bowlingHighestScore.score)
		{
			bowlingHighestScore.score = score;
			bowlingHighestScore.strike = strike;
			
			SaveBowlingScore();
		}
	}
	
	/// <summary>
	/// level is 1-based. The required time is balls times seconds per ball, so level 1 gives 7 * 30
	/// = 210 seconds.
	/// </summary>
	public void GetLevelRequirement(int level, out int score, out float time, out int pts)
	{
		score = basketBallPassScore[level-1].score;
		time = basketBallPassScore[level-1].score*basketBallPassScore[level-1].average_time;
		pts = basketBallPassScore[level-1].points; 
	}
	
	public void GetBowlingHigestScore(out int score,out int strike)
	{
		score = bowlingHighestScore.score;
		strike = bowlingHighestScore.strike;
	}
	
	public bool IsIpad()
	{
		return isIpad;
	} 
	
	public bool IsHighGraphic()
	{
		return isHighGraphic;
	}
	
	public bool IsHighResolution()
	{
		return isHighResolution;
	}
	public int GetSelectedLevel()
	{
		return selectedLevel;
	}
	
	public void SetSelectedLevel(int level)
	{
		selectedLevel = level;
		
		// Only the upper bound is clamped, and the clamped value is written straight to
		// PlayerPrefs.
		if (level  > maxLevel)
			selectedLevel = maxLevel;
			
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
	}
	
	public int GetRestrictLevel()
	{
		
		return restricted_level;
	}
	
	public int GetHighestLevel()
	{
		// The clamp is stored back into the field, not just applied to the returned value.
		if (basketBall_highestLevel > restricted_level)
			basketBall_highestLevel = restricted_level;
		
		return basketBall_highestLevel;
	}
	
	public void SetLevelScore(int level, int score, float time, int totalBonus)
	{
		basketBallGame[level-1].score = score;
		basketBallGame[level-1].timeFinish = time;
		basketBallGame[level-1].totalBonus = totalBonus;
		
		
		// isPassed runs first in this condition and computes the run's points as a side effect,
		// which the best-score comparison below relies on. With the operands swapped it would be
		// skipped whenever the level is below the highest. Only passing the highest unlocked level
		// or a later one unlocks the next level.
		if (isPassed(level) && level >= basketBall_highestLevel)
		{
			basketBallGame[level-1].isPassed = true;
			basketBall_highestLevel = level+1;
		}
		
		if (basketBall_highestLevel > restricted_level)
			basketBall_highestLevel = restricted_level;
		
		// Strictly higher points are needed, and the whole record is copied. SaveBasketBallScore
		// writes only the level counters, so this branch is also where an unlock reaches
		// PlayerPrefs.
		if (basketBallGame[level-1].points > basketBallHighestScore[level-1].points)
			{
				basketBallHighestScore[level-1] = basketBallGame[level-1];
				
				SaveBasketBallScore();
			}
			
		
		// This second clamp keeps the unlocked level within maxLevel when restricted_level is
		// larger.
		if (basketBall_highestLevel > maxLevel)
			basketBall_highestLevel = maxLevel;
	}
	
	public void GetPoints(int level, out int score, out float tm, out int pts, out int totalBonus)
	{
		score = basketBallGame[level-1].score;
		tm = basketBallGame[level-1].timeFinish;
		pts = basketBallGame[level-1].points;		
		totalBonus = basketBallGame[level-1].totalBonus;
	}
	
	public void GetHighestScore(int level, out int hi_score, out float tm, out int pts)
	{
		// A best score of 0 means no best run is stored, so the latest run is returned instead.
		if (basketBallHighestScore[level-1].score == 0)
		{
			hi_score = basketBallGame[level-1].score;
			tm = basketBallGame[level-1].timeFinish;
			pts = basketBallGame[level-1].points;
		}
		else
		{
			hi_score = basketBallHighestScore[level-1].score;
			tm = basketBallHighestScore[level-1].timeFinish;
			pts = basketBallHighestScore[level-1].points;
		}
	}
	
	
	
	public bool isPassed(int level)
	{
		// The float result is truncated. For example, 7 balls in 200.5 s gives (int)(700 - 200.5)
		// = 499, which passes level 1's 490, while 7 balls in 215 s gives 485 and fails.
		basketBallGame[level-1].points = (int)(basketBallGame[level-1].score * pts_gain_per_ball - pts_reduce_per_second*basketBallGame[level-1].timeFinish);
		
		if (basketBallGame[level-1].points >= basketBallPassScore[level-1].points)
		{
			return true;
		}
		
		return false;
	}
	
	public bool SoundFxOn()
	{
		return soundOn;
	}
	
	public bool MusicOn()
	{
		return musicOn;
	}
	
	public void SetMusic(bool flag)
	{
		
		musicOn = flag;
		
		SaveMusic();
	}
	
	public void SetSoundFx(bool flag)
	{
		soundOn = flag;	
		
		SaveSoundFX();
	}
	
	void SaveMusic()
	{
		// Stored as text. LoadMusic treats anything but "true", including a missing key read as an
		// empty string, as off.
		if (musicOn)
			PlayerPrefs.SetString("Music", "true");
		else
			PlayerPrefs.SetString("Music", "false");
	}
	
	void LoadMusic()
	{
		string s = PlayerPrefs.GetString("Music");
		if (s == "true")
			musicOn = true;
		else
			musicOn = false;
			
		Debug.Log("Music: " +musicOn);
	}
	
	void SaveSoundFX()
	{
		if (soundOn)
			PlayerPrefs.SetString("SoundFX", "true");
		else
			PlayerPrefs.SetString("SoundFX", "false");
	}
	
	void LoadSoundFX()
	{
		string s = PlayerPrefs.GetString("SoundFX");
		if (s == "true")
			soundOn = true;
		else
			soundOn = false;
			
		Debug.Log("SoundFX: " + soundOn);		
	}
	
	void SaveScreenOrientation()
	{
		// Any orientation other than LandscapeLeft is stored as LandscapeRight.
		if (screenOrientation ==  ScreenOrientation.LandscapeLeft)
			PlayerPrefs.SetString("ScreenOrientation", "LandscapeLeft");
		else
			PlayerPrefs.SetString("ScreenOrientation", "LandscapeRight");
	}
	
	void LoadScreenOrientation()
	{
		string s = PlayerPrefs.GetString("ScreenOrientation");
		if (s == "LandscapeLeft")
			screenOrientation = ScreenOrientation.LandscapeLeft;
		else
			screenOrientation = ScreenOrientation.LandscapeRight;
					
		Debug.Log("ScreenOrientation: " + s);		
	}
	
	
	void SaveBowlingScore()
	{
		PlayerPrefs.SetInt("BowlingHighestScore", bowlingHighestScore.score);
		PlayerPrefs.SetInt("BowlingHighestStrike", bowlingHighestScore.strike);
	}
	
	void LoadBowlingScore()
	{
		// GetInt returns 0 for a missing key, which SaveBowlingScore(score, strike) then treats as
		// no record.
		bowlingHighestScore.score = PlayerPrefs.GetInt("BowlingHighestScore");
		bowlingHighestScore.strike = PlayerPrefs.GetInt("BowlingHighestStrike");
	}
	
	
	void SaveBasketBallScore()
	{
		PlayerPrefs.SetInt("BasketBallMaxLevel", maxLevel);
		PlayerPrefs.SetInt("BasketBallHighestLevel", basketBall_highestLevel);
	}
	
	void LoadBasketBallScore()
	{
		// Missing keys read as 0 here as well.
		maxLevel = PlayerPrefs.GetInt("BasketBallMaxLevel");
		basketBall_highestLevel = PlayerPrefs.GetInt("BasketBallHighestLevel");
	}
	
	public void WriteHighestScore()
	{
			// Writes colon-separated lines, replacing any earlier file. The lines are a version
			// line, the highest level, one BasketBall:level:score:time line per level with a
			// 1-based level, the bowling best and the orientation's enum name. ReadHighestScore
			// splits them on the same colons.
			StreamWriter sw = new StreamWriter(filename);
			
			sw.WriteLine("Version:1.0.0");
			
			sw.WriteLine("BasketBallGame:HighestLevel:" + basketBall_highestLevel); 
			
			for (int i = 0; i < maxLevel; i++)
			{
				sw.WriteLine("BasketBall:" +  (i+1) + ":" + basketBallHighestScore[i].score + ":" + basketBallHighestScore[i].timeFinish);  
			}
			
			sw.WriteLine("Bowling:" + bowlingHighestScore.score + ":" + bowlingHighestScore.strike);
			
			sw.WriteLine("ScreenOrientation:" + screenOrientation);
			
			sw.Close();			
	}
	
	public void SetScreenOrienation(ScreenOrientation orientation)
	{
		screenOrientation = orientation;
		
		// Applies the orientation to the screen at once, as well as remembering and persisting it.
		Screen.orientation = orientation;
			
		SaveScreenOrientation();
	}
	
	public ScreenOrientation GetScreenOrientation()
	{
		
		return screenOrientation;
	}
	
	public void ReadHighestScore()
	{
		
		if (!File.Exists(filename))
		{
			return;
		}
		
		StreamReader sr = new StreamReader (filename);
		
		string[] parts = new string[2];
		int tempLevel = 0;
		// Reads until Peek reports the end of the stream. The first field chooses how the rest of
		// the line is parsed, and lines with unrecognised tags are skipped.
		while (sr.Peek()>-1) 
		{
            string line = sr.ReadLine();
            parts = line.Split(':');
			
			Debug.Log("Line:" + line);
			
			// BasketBall lines carry a 1-based level, so it is turned into an array index before
			// the record is written.
			if (parts[0] == "Version")
			{
			}
			else if (parts[0] == "BasketBallGame")
			{
				// Field 2 is read because the line is BasketBallGame:HighestLevel:N.
				basketBall_highestLevel = int.Parse(parts[2]);
				Debug.Log("HighestLevel:" + basketBall_highestLevel); 
			}
			else if (parts[0] == "BasketBall")
			{
				//Get Level data
				tempLevel = int.Parse(parts[1])-1;
				// Get Score
				int tempScore = int.Parse(parts[2]);
				//Get Time
				float tempTime = float.Parse(parts[3]);
				
				//save the data
				basketBallHighestScore[tempLevel].score = tempScore;
				basketBallHighestScore[tempLevel].timeFinish = tempTime;
				// Points are not written, so they are worked out again by the rule isPassed uses.
				basketBallHighestScore[tempLevel].points = (int)(tempScore * pts_gain_per_ball - pts_reduce_per_second*tempTime);
				
				Debug.Log("BasketBall:" + (tempLevel+1) + ":" + tempScore + ":" + tempTime);
			}
			else if (parts[0] == "Bowling")
			{
				int temp = int.Parse(parts[1]);
				int strike = int.Parse(parts[2]);
				
				bowlingHighestScore.score = temp;
				bowlingHighestScore.strike = strike;
				
				Debug.Log("Bowling:" + temp + ":" + strike);

			}
			else if (parts[0] == "ScreenOrientation")
			{
				// Matches the enum name written by WriteHighestScore; any other text becomes
				// LandscapeRight.
				if (parts[1] == "LandscapeLeft")
					screenOrientation = ScreenOrientation.LandscapeLeft;
				else
					screenOrientation = ScreenOrientation.LandscapeRight;
				
				
				Debug.Log("ScreenOrientation:" + screenOrientation);
			}
		}	

		sr.Close();
		
		}
	
	// Update is called once per frame
	void Update () {
	}
}

/*
 * Draws the game's whole interface with Unity's immediate-mode GUI: the level-select menu, the
 * in-game HUD, the pause menu, the ad-removal purchase menu and the win and game-over screens.
 * Each OnGUI pass decides which panels to draw from flags on this script and from the Oxygen
 * component's oxygen and time values; win is public and never set here. CalculateTime formats the
 * remaining time on every pass, CalculateScore runs once per win, and SetDelay holds the end
 * screens back for two seconds. Level progress lives in ScoreScript as levelNr and lockedLevel,
 * and lockedLevel is saved to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GUIScript : MonoBehaviour 
{
	public GUISkin fontGUI;
	
	private Oxygen oxygen;
	private CharacterController character;
	
	public Texture2D playTexture;
	
	
	public bool win;
	public bool isPlaying;
	public bool isPaused;
	public bool fbButton = true;
	public bool soundOn = true;
	
	public bool play;
	
	
	public bool levelUnlocked = true;
	
	/// <summary>
	/// Becomes true two seconds after a win or after oxygen reaches zero; both end screens wait for
	/// it.
	/// </summary>
	public bool delayEnd;
	
	/// <summary>
	/// Guards CalculateScore so the win sound and score are set only once, not on every OnGUI pass.
	/// </summary>
	private bool scoreCalculed;
	
	private float screenW;
	private float screenH;
	
	private float fontSize;
	private float fontSmall;
	private float buttonH;
	
	public int min;
	public int score;
	public int partialScore;
	
	private string sec;
	private char[] array;
	
	private ScoreScript totalScore;
	private SoundScript soundScr;
	
	
	public AudioClip clickSound;
	public AudioClip winSound;
	
	/// <summary>
	/// Static, so its value survives Application.LoadLevel instead of resetting with the scene's
	/// objects.
	/// </summary>
	public static bool showAdMenu = false;
	
	void Start () 
	{
		delayEnd = false;
		
		screenW = Screen.width;
		screenH = Screen.height;
		
		oxygen =  GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
		character =  GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		
		totalScore =  GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
		soundScr =  GameObject.Find("_ScoreObj").GetComponent<SoundScript>();
		
		
		// Sizes follow the screen width, e.g. a 1080-pixel-wide screen gives fontSize 108 and
		// fontSmall 75.6, used inside rich-text size tags.
		fontSize = screenW*0.1f;
		fontSmall = screenW*0.07f;
		buttonH = screenH*0.06f;
		
		// Every scene start resets coins to 0 and lives to 3.
		totalScore.coinCount = 0;
		totalScore.lifeNrs = 3;
		
		AndroidPurchases.StartInAppBilling();
		AndroidPurchases.Load();
		// A stored "removeads" purchase sets the saved flag and the static aCumparat, which hides
		// the AdsFree button.
		if(AndroidPurchases.HasPurchased("removeads"))
		{
			PlayerPrefs.SetInt("acumparatads",1);
			CharacterController.aCumparat = 1;
		}
	}
	
	
	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event, so all of this is re-evaluated
	/// each time and buttons report a click only on the matching event.
	/// </summary>
	void OnGUI () 
	{
		
		GUI.skin = fontGUI;
		
		CalculateTime();
		
		if(win && !scoreCalculed)
		{
			CalculateScore();
			scoreCalculed = true;
		}
		
		// Keeps starting SetDelay on each pass until delayEnd turns true.
		if((win && !delayEnd) || (oxygen.oxygen == 0 && !delayEnd))
		{
			StartCoroutine(SetDelay());
		}
		
		
		if(showAdMenu)
		{
			foreach (string item in AndroidPurchases.PurchasableItems)
			{
				// GUI.enabled = false greys out and blocks the button for items already bought; it
				// is set back to true so later controls are not disabled too.
				GUI.enabled = !AndroidPurchases.HasPurchased(item);
				if (GUI.Button(new Rect(screenW*0.23f ,screenH*0.3f, screenW*0.57f, screenH*0.14f), string.Empty, "RemoveAds"))
				{
					Debug.Log("purchaseitem");
					AndroidPurchases.PurchaseItem(item);
				}
				GUI.enabled = true;
			}
			
			if (GUI.Button(new Rect(screenW*0.2f ,screenH*0.5f, screenW*0.65f, screenH*0.14f), string.Empty, "RestoreTrans"))	
			{
				AndroidPurchases.RestoreTransactions();
				Debug.Log("restored");
			}
			
			if(GUI.Button(new Rect(screenW*0.01f ,screenH*0.01f, screenW*0.2f, screenW*0.2f), string.Empty, "MenuBack"))	
			{
				// Resetting time to 240 matches the value the main menu requires, and reloading
				// the current scene returns to that menu.
				showAdMenu = false;
				isPlaying = false;
				oxygen.time = 240;
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
		
		
		if(isPlaying)
		{
			
			// One heart per life, each 0.1 screen widths to the right of the last; counts outside
			// 1 to 6 draw no hearts.
			switch(totalScore.lifeNrs)
			{
			case 1:
				GUI.Label(new Rect(screenW*0.015f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");	
				break;
			case 2:
				GUI.Label(new Rect(screenW*0.015f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.11f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				break;
			case 3:
				GUI.Label(new Rect(screenW*0.015f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.11f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.21f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				break;
			case 4:
				GUI.Label(new Rect(screenW*0.015f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.11f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.21f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.31f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				break;
			case 5:
				GUI.Label(new Rect(screenW*0.015f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.11f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.21f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.31f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.41f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				break;
			case 6:
				GUI.Label(new Rect(screenW*0.015f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.11f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.21f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.31f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.41f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				GUI.Label(new Rect(screenW*0.51f,screenH*0.12f,screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");
				break;
			}
			
			
			
			
			// HUD shows oxygen, the remaining time as min:sec, and the coin count.
			GUI.Label(new Rect(screenW*0.07f,screenH*0.05f,screenW*0.25f, buttonH), "<color=white><size="+fontSmall+">"+oxygen.oxygen+"</size></color>");
			GUI.Label(new Rect(screenW*0.8f,screenH*0.05f,screenW*0.25f, buttonH), "<color=white><size="+fontSmall+">"+min+":"+sec+"</size></color>");
			GUI.Label(new Rect(screenW*0.85f,screenH*0.128f,screenW*0.3f, buttonH), "<color=white><size="+fontSmall+">"+totalScore.coinCount+"</size></color>");
		}
		else
		{
			// The main menu appears only while not playing and time is exactly 240, i.e. before a
			// level's timer has started.
			if(!isPlaying && oxygen.time == 240 && !showAdMenu)
			{
				if(CharacterController.aCumparat != 1)
				{
					if(GUI.Button(new Rect(screenW*0.01f,screenH*0.01f,screenW*0.32f,screenW*0.32f), string.Empty, "AdsFree"))	
					{
						showAdMenu = true;	
					}
				}
				
				if (GUI.Button(new Rect(screenW*0.55f,screenH*0.7f,screenW*0.38f,screenH*0.12f), string.Empty, "ContinueStory"))	
				{
					// Continues at lockedLevel - 1, the highest unlocked level, e.g. lockedLevel 5
					// loads Level_4.
					Application.LoadLevel("Level_"+((totalScore.lockedLevel-1).ToString()));
					totalScore.levelNr = totalScore.lockedLevel-1;
					audio.Play();
					soundScr.ChangeTrack();
				}
				
				
				if (GUI.Button(new Rect(screenW*0.5f,screenH*0.53f,screenW*0.37f,screenH*0.17f), string.Empty, "playButton"))	
				{
					// Only levels below lockedLevel can be started.
					if(totalScore.levelNr < totalScore.lockedLevel)
					{
						play = true;
						audio.clip = clickSound;
						audio.Play();
					}
				}
				
				
				
				if (GUI.Button(new Rect(screenW*0.335f,screenH*0.385f,screenW*0.15f, screenH*0.14f), string.Empty, "transparentButton"))	
				{
					// The left arrow stops at level 1 and loads the chosen level's scene at once.
					if(totalScore.levelNr > 1)
					{
						totalScore.levelNr--;
						Application.LoadLevel("Level_"+totalScore.levelNr);
						audio.clip = clickSound;
						audio.Play();
						soundScr.ChangeTrack();
					}
				}
				
				if (GUI.Button(new Rect(screenW*0.72f,screenH*0.385f,screenW*0.15f, screenH*0.14f), string.Empty, "transparentButton"))	
				{
					// The right arrow stops at level 20 and at the first locked level; otherwise
					// it only plays the sound.
					if(totalScore.levelNr < 20 && totalScore.levelNr < totalScore.lockedLevel)
					{
						totalScore.levelNr++;
						Application.LoadLevel("Level_"+totalScore.levelNr);
						audio.Play();
						soundScr.ChangeTrack();
					}
					else
					{
						audio.Play();
					}
				}
				
				// The x offset shrinks as the level number gets wider, keeping one or two digits
				// roughly centred.
				if(totalScore.levelNr < totalScore.lockedLevel)
				{
					if(totalScore.levelNr == 1)
					{
						GUI.Label(new Rect(screenW*0.595f,screenH*0.35f,screenW*0.1f, buttonH*2), "<color=white><size="+fontSize*1.6f+">"+totalScore.levelNr+"</size></color>");
					}
					else if(totalScore.levelNr < 10)
					{
						GUI.Label(new Rect(screenW*0.586f,screenH*0.35f,screenW*0.13f, buttonH*2), "<color=white><size="+fontSize*1.6f+">"+totalScore.levelNr+"</size></color>");
					}
					else if(totalScore.levelNr < 20)
					{
						GUI.Label(new Rect(screenW*0.567f,screenH*0.35f,screenW*0.13f, buttonH*2), "<color=white><size="+fontSize*1.6f+">"+totalScore.levelNr+"</size></color>");
					}
					else
					{
						GUI.Label(new Rect(screenW*0.558f,screenH*0.35f,screenW*0.13f, buttonH*2), "<color=white><size="+fontSize*1.6f+">"+totalScore.levelNr+"</size></color>");
					}
				}
				else
				{
					GUI.Label(new Rect(screenW*0.515f,screenH*0.375f, screenW*0.2f, buttonH*1.2f), string.Empty, "levelLocked");
				}
			}
		}
		
		// Escape also pauses; GetKey stays true while the key is held, so holding it re-pauses
		// after a resume.
		if(isPlaying && !isPaused && !win && oxygen.oxygen != 0 && !TutorialScript.showTutorial)
		{
			
			if(GUI.Button(new Rect(screenW*0.88f,screenH*0.78f,screenW*0.12f,screenW*0.12f), string.Empty, "pauseGUI") || Input.GetKey(KeyCode.Escape))
			{
				isPaused = true;
			}
		}
		
		if(isPaused)
		{
			
			if(GUI.Button(new Rect(screenW*0.74f,screenH*0.29f,screenW*0.15f,screenW*0.15f), string.Empty, "transparentButton"))
			{
				isPaused = false;
			}
			
			// The toggle is kept in ScoreScript, and AudioListener.volume mutes or restores all
			// audio at once.
			if(totalScore.soundOn)
			{
				if(GUI.Button(new Rect(screenW*0.07f,screenH*0.4f,screenW*0.3f,screenW*0.3f), string.Empty, "soundOn"))	
				{
					totalScore.soundOn = false;
					AudioListener.volume = 0;
				}
			}
			else
			{
				if(GUI.Button(new Rect(screenW*0.07f,screenH*0.4f,screenW*0.3f,screenW*0.3f), string.Empty, "soundOff"))	
				{
					totalScore.soundOn = true;
					AudioListener.volume = 1;
				}
			}
			
			if (GUI.Button(new Rect(screenW*0.31f,screenH*0.6f,screenW*0.18f,buttonH), "<color=white><size="+(fontSmall*0.9)+">Restart</size></color>", "transparentButton"))	
			{
				// Time.timeScale is set back to 1 before RestartGame, so the restarted game runs
				// at normal speed.
				Time.timeScale = 1;
				character.RestartGame();
			}
			
			if (GUI.Button(new Rect(screenW*0.515f,screenH*0.6f,screenW*0.18f,buttonH), "<color=white><size="+(fontSmall*0.9)+">Exit</size></color>", "transparentButton"))	
			{
				Application.Quit();
			}
		}
		
		// Game over is drawn only after the two-second delay that follows oxygen reaching zero.
		if(oxygen.oxygen == 0 && delayEnd)
		{
			GUI.Label(new Rect(screenW*0.43f ,screenH*0.51f-buttonH*0.5f, screenW*0.9f, buttonH*1.6f), "<b><color=red><size="+fontSmall*2f+">  "+(score).ToString()+"</size></color></b>");
			
			GUI.Label(new Rect(screenW*0.35f ,screenH*0.7f, screenW*0.6f, buttonH*1.3f), "<color=red><size="+fontSize+">Game over!</size></color>");
			
			if (GUI.Button(new Rect(screenW*0.42f ,screenH*0.77f,screenW*0.2f,screenH*0.13f), string.Empty, "RestartButton"))
			{
				character.RestartGame();
			}
			
		}
		
		if(win && delayEnd)
		{
			// Shows the breakdown partialScore x lives = score computed by CalculateScore.
			GUI.Label(new Rect(screenW*0.27f ,screenH*0.49f-buttonH*0.5f, screenW*0.9f, buttonH*1.6f), "<b><color=white><size="+fontSmall*1.2f+">"+partialScore.ToString()+" x </size></color></b>");
			GUI.Label(new Rect(screenW*0.43f ,screenH*0.49f-buttonH*0.5f, screenW*0.9f, buttonH*1.6f), "<b><color=white><size="+fontSmall*1.2f+">"+totalScore.lifeNrs.ToString()+"</size></color></b>");
			GUI.Label(new Rect(screenW*0.55f ,screenH*0.49f-buttonH*0.5f, screenW*0.9f, buttonH*1.6f), "<b><color=white><size="+fontSmall*1.2f+"> = "+score.ToString()+"</size></color></b>");
			
			GUI.Label(new Rect(screenW*0.48f ,screenH*0.47f, screenW*0.09f,screenW*0.09f),string.Empty, "InimaGUI");	
			
			GUI.Label(new Rect(screenW*0.15f ,screenH*0.587f, screenW*0.72f,screenH*0.3f), string.Empty, "Congratulations");
			
			
			// Level 20 is the last; beyond it only the message is shown.
			if(totalScore.levelNr != 20)
			{
				if (GUI.Button(new Rect(screenW*0.25f ,screenH*0.7f, screenW*0.5f, screenH*0.23f), string.Empty, "NextLevel"))	
				{
					totalScore.levelNr++;
					soundScr.ChangeTrack();
					
					// Unlocks the next level only when the player has just reached the frontier,
					// e.g. levelNr 3 → 4 with lockedLevel 4 raises it to 5, which is then saved.
					if(totalScore.levelNr == totalScore.lockedLevel)
					{
						totalScore.lockedLevel++;
					}
					
					PlayerPrefs.SetInt("savedLevel",totalScore.lockedLevel);
					PlayerPrefs.Save();
					
					character.PentruRevmob();
					character.NextLevel();
				}
			}
			else
			{
				GUI.Label(new Rect(screenW*0.2f ,screenH*0.77f, screenW*0.7f,screenH*0.8f), "<color=red><size="+fontSize*0.8f+">More Levels Comming Soon!</size></color>");
			}
		}
	}
	
	void CalculateTime()
	{
		// Integer math splits the seconds, e.g. time 125 gives min 2 and sec "5"; padding turns
		// "5" into "50" and swapping the characters yields "05".
		min = oxygen.time/60;
		sec = (oxygen.time%60).ToString();
		
		if(sec.Length < 2)
		{
			sec += "0";
			sec = sec[1]+sec[0].ToString();
		}
	}
	
	void CalculateScore()
	{
		// Remaining oxygen plus remaining seconds, times lives, e.g. oxygen 50, time 120, lives 3
		// gives 170 x 3 = 510.
		partialScore = (oxygen.oxygen + oxygen.time);
		score = partialScore * totalScore.lifeNrs;
		
		audio.Stop();
		audio.clip = winSound;
		audio.Play();
	}
	
	

	
	
	/// <summary>
	/// Holds the end screens back for two seconds before they are drawn.
	/// </summary>
	IEnumerator SetDelay()
	{
		yield return new WaitForSeconds(2f);
		
		delayEnd = true;
	}
}

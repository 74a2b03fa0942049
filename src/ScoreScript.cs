/*
 * Keeps lives, coins and settings across scene loads, and reads the unlocked level from the
 * PlayerPrefs key "savedLevel", using 2 when the key is missing.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {

	public int levelNr = 1;
	public int admobDeads;

	public bool soundOn = true;

	public int lockedLevel = 2;
	public int lifeNrs = 3;

	public int coinCount;
	public float nextDeathTime = 0.0f;
	public bool checkedGP;

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		
		// When more than one scoreObj-tagged object exists, this instance is destroyed at the end
		// of the frame.
		if(GameObject.FindGameObjectsWithTag("scoreObj").Length > 1){
			Destroy(transform.gameObject);
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(PlayerPrefs.HasKey("savedLevel")){
			lockedLevel = PlayerPrefs.GetInt("savedLevel");
		}else{
			lockedLevel = 2;
		}

	}

}

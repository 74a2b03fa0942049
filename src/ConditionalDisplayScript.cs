using UnityEngine;

public class ConditionalDisplayScript : MonoBehaviour {
	private GUIScript guiScript;
	private Oxygen oxygen;

	// Use this for initialization
	void Start () {
		// Preia informatiile din acestea
		guiScript = GameObject.Find("_GUI").GetComponent<GUIScript>();
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
	}
	
	// Update is called once per frame
	void Update () {
		// HUD items are moved to x -5 to hide them and to 0 to show them; the check avoids setting
		// positions every frame.
		if(guiScript.isPlaying == true)
		{
			if(GameObject.Find("_ClockGUI").transform.position.x != 0f)
			{
				GameObject.Find("_ClockGUI").transform.position = new Vector3(0f, 0f, 0f);
				GameObject.Find("_O2GUI").transform.position = new Vector3(0f, 0f, 0f);
				GameObject.Find("_DiamantGUI").transform.position = new Vector3(0f, 0f, 0f);
			}
		}

		// Cat timp jocul nu a pornit - timer si diamant sunt ascunse
		else
		{
			if(GameObject.Find("_ClockGUI").transform.position.x != -5f)
			{
				GameObject.Find("_ClockGUI").transform.position = new Vector3(-5f, 0f, 0f);
				GameObject.Find("_O2GUI").transform.position = new Vector3(-5f, 0f, 0f);
				GameObject.Find("_DiamantGUI").transform.position = new Vector3(-5f, 0f, 0f);
			}
		}

		// Controleaza dispozitivele GUI ( nu ma complic ) dar le controleaza, le ascunde sage cand le trebuie
		if((guiScript.isPlaying == true && gameObject.tag == "playGUI") || (guiScript.isPlaying == true && gameObject.tag == "abyssGUI") || (guiScript.isPlaying == true && gameObject.tag == "levelGUI") || GUIScript.showAdMenu == true)
		{
			Destroy(gameObject);
		}

		// The score panel appears only at the end, by running out of oxygen or winning, and after
		// the end delay.
		if(oxygen.oxygen == 0 || guiScript.win == true)
		{
			if(gameObject.tag == "scoreGUI" && guiScript.delayEnd == true)
			{
				GameObject.Find("_ScoreGUI").transform.position = new Vector3(0f, 0f, 0f);
			}
		}

		if(guiScript.isPaused == true)
		{
			// Pause sets time scale to 0 and resume sets it back to 1, only when the panel
			// actually moves, so other time scale changes are not overwritten every frame.
			if(GameObject.Find("_PauseGUI").transform.position.x != 0f)
			{
				GameObject.Find("_PauseGUI").transform.position = new Vector3(0f, 0f, 0f);
				Time.timeScale = 0f;
			}
		}
		else
		{
			if(GameObject.Find("_PauseGUI").transform.position.x != -5f)
			{
				Time.timeScale = 1f;
				GameObject.Find("_PauseGUI").transform.position = new Vector3(-5f, 0f, 0f);
			}
		}
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Starts blinking the clock when time goes past 179, switching texture every 0.5 s until the
/// object goes away.
/// </summary>
public class ClockGUIScript : MonoBehaviour {
	// Textures for GUIFont CLOCK displaying
	public Texture clockRed;
	public Texture clockNormal;

	private Oxygen oxygen;

	private bool redClock = false;
	private bool redStarted = false;

	// Use this for initialization
	void Start () {
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
	}
	
	// Update is called once per frame
	void Update () {
		if(oxygen.time > 179 && redStarted == false)
		{
			StartCoroutine(RedSwitch());
			// Set at once so only one blinking coroutine is ever started.
			redStarted = true;
		}
	}

	// Red Switch Script
	private IEnumerator RedSwitch()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			
			if(redClock == false)
			{
				GetComponent<GUITexture>().texture = clockRed;
				redClock = true;

			}
			else if(redClock == true)
			{
				GetComponent<GUITexture>().texture = clockNormal;
				redClock = false;
			}
		}
	}
}

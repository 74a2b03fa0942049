/*
 * Shows five tutorial panels through OnGUI. Each frame the else-if chain picks the first
 * unfinished step whose condition holds, so steps appear in order and one at a time. Button steps
 * pause the game with timeScale 0 and block touch until OK is pressed. The bubble step has no
 * button and stops the bubbleKiller instead. The static showTutorial flag tells other code a panel
 * is up.
 */
using UnityEngine;
using System.Collections;

public class TutorialScript : MonoBehaviour {

	/// <summary>
	/// Read once in Start, so panel sizes follow the screen size at that moment.
	/// </summary>
	private float screenW;
	private float	screenH;

	public GUISkin fontGUI;

	public static bool showTutorial = false;
	
	private CharacterController character;
	
	public bool passed1, passed2, passed3, passed4,passed5;
	
	public bool showPearl;

	void Start () {
		screenW = Screen.width;
		screenH = Screen.height;
		
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
	}
	
	void Update () {

	}
	
	void OnGUI(){
		GUI.skin = fontGUI;
		// OnGUI keeps running while timeScale is 0, which lets the OK button resume the game.
		// Steps 1 and 2 both wait only for fallEnded, so they follow one another directly.
		if(character.fallEnded && passed1 == false){
			// Width and height both scale by screenW to keep the panel's shape: 1080 pixels wide
			// gives a 972 by 756 panel.
			GUI.Label(new Rect(screenW * 0.05f, screenH * 0.2f, screenW * 0.9f, screenW * 0.7f), string.Empty,"1_hello");
			Time.timeScale = 0;
			character.enableTouch = false;
			showTutorial = true;
			if(GUI.Button(new Rect(screenW * 0.4f, screenH * 0.6f, screenW * 0.23f, screenW * 0.23f), string.Empty, "okButton")){
				audio.Play();
				Time.timeScale = 1;
				passed1 = true;
				character.enableTouch = true;
				showTutorial = false;
			}
		}else if(character.fallEnded && passed2 == false){
			GUI.Label(new Rect(screenW * 0.05f, screenH * 0.2f, screenW * 0.9f, screenW * 0.7f), string.Empty,"2_swim");
			Time.timeScale = 0;
			character.enableTouch = false;
			showTutorial = true;
			if(GUI.Button(new Rect(screenW * 0.4f, screenH * 0.6f, screenW * 0.23f, screenW * 0.23f), string.Empty,"okButton")){
				audio.Play();
				Time.timeScale = 1;
				passed2 = true;
				character.enableTouch = true;
				showTutorial = false;
			}
		}else if(character.bubbleTrap && passed3 == false){
			GUI.Label(new Rect(screenW * 0.05f, screenH * 0.2f, screenW * 0.9f, screenW * 0.7f),string.Empty, "3_bigBubble");
			GUI.Label(new Rect(screenW * 0.05f, screenH * 0.6f, screenW * 0.6f, screenW * 0.7f), string.Empty, "doubleTap");
			character.enableTouch = false;
			GameObject.Find("bubbleKiller").GetComponent<BubbleController>().speed = 0;
			showTutorial = true;
		}else if(character.fallEnded && passed4 == false && showPearl){
			GUI.Label(new Rect(screenW * 0.05f, screenH * 0.2f, screenW * 0.9f, screenW * 0.7f), string.Empty,"4_showPearl");
			Time.timeScale = 0;
			character.enableTouch = false;
			showTutorial = true;
			if(GUI.Button(new Rect(screenW * 0.4f, screenH * 0.6f, screenW * 0.23f, screenW * 0.23f), string.Empty, "okButton")){
				audio.Play();
				Time.timeScale = 1;
				passed4 = true;
				character.enableTouch = true;
				showTutorial = false;
			}
		}else if(character.fallEnded && passed5 == false && GameObject.Find("env_pirate_ship_parent").GetComponent<ShipController>().pearlGeted == true){
			GUI.Label(new Rect(screenW * 0.05f, screenH * 0.2f, screenW * 0.9f, screenW * 0.7f), string.Empty,"5_showBoss");
			Time.timeScale = 0;
			character.enableTouch = false;
			showTutorial = true;
			if(GUI.Button(new Rect(screenW * 0.4f, screenH * 0.6f, screenW * 0.23f, screenW * 0.23f), string.Empty, "okButton")){
				audio.Play();
				Time.timeScale = 1;
				passed5 = true;
				character.enableTouch = true;
				showTutorial = false;
			}
		}
	}

	IEnumerator DelayTimeScaleStop () {
		yield return new WaitForSeconds (0.5f);
		Time.timeScale = 0;
	}
}

/*
 * Draws ScoreScript's coin count near the top right once Jimmy's fall has ended. Font and button
 * sizes scale with the screen width and height read in Start.
 */
using UnityEngine;

public class systemScore : MonoBehaviour {

	private CharacterController character;
	private ScoreScript totalScore;

	public bool pearlGeted;
	public static int coinCount = 0;

	private float screenW, screenH;

	private float fontSize, fontSmall,buttonH;
	
	
	void Start(){
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
	
		screenW = Screen.width;
		screenH = Screen.height;
        
		//marimile fontului si ale butoanelor se calculeaza din dimensiunea ecranului
		fontSize = screenW * 0.1f;
		fontSmall = screenW * 0.07f;
		buttonH = screenH * 0.06f;
	}
	
	void Awake (){
		// Awake runs before Start, zeroing the static counter; the label shows ScoreScript's
		// count, not this one.
		coinCount = 0;	
	}
	//afisam scorul
	void OnGUI(){
		if(character.fallEnded){
			// The label sits at 85% of the width and 14.5% of the height, with buttonH as its
			// height.
			GUI.Label(new Rect(screenW * 0.85f, screenH * 0.145f, screenW * 0.3f, buttonH), "<color=white><size=" + fontSmall + ">" + totalScore.coinCount.ToString() + "</size></color>");
		}
	}
}

/*
 * Ends the level when Jimmy enters this trigger after pearlGeted is set. It idles Jimmy, blocks
 * touch, stops oxygen loss, flags the GUI win, halts the boss and clears the enemy creator's
 * breath flag. Earlier touches do nothing.
 */
using UnityEngine;

public class ShipController : MonoBehaviour {
    
	public bool pearlGeted;
	public bool diamante;
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag == "Jimmy" && pearlGeted){
			GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>().JimmyIdle();
			GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>().enableTouch = false;
			GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>().callLostOxygen = false;
			GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>().StopOxygenLost();
			GameObject.Find("_GUI").GetComponent<GUIScript>().win = true;
			GameObject.Find("boss").GetComponent<BossController>().startMove = false;
			GameObject.Find("_EnemyCreator").GetComponent<EnemyCreator>().breath = false;
		}
	}
}

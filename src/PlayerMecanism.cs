/*
 * Blocks touch input on the character for half a second when this object hits anything whose tag
 * contains "wall".
 */
using UnityEngine;
using System.Collections;

public class PlayerMecanism : MonoBehaviour {

	CharacterController character;

	void Start () {
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter2D (Collision2D coll){
		if (coll.gameObject.tag.Contains ("wall")) {
			StartCoroutine( DisableTouch(0.5f) );
		}
	}

	/// <summary>
	/// Each hit starts its own coroutine, so whichever finishes first turns touch back on.
	/// </summary>
	IEnumerator DisableTouch(float time) {
		character.enableTouch = false;
		yield return new WaitForSeconds( time );
		character.enableTouch = true;
	}
}

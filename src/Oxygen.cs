/*
 * Counts down an oxygen level and a seconds timer in two coroutines, and kills the character when
 * either runs out. Setting callLostOxygen starts the countdown, and StopOxygenLost halts both
 * coroutines.
 */
using UnityEngine;
using System.Collections;

public class Oxygen : MonoBehaviour {
	
    public int oxygen = 100;
    public int time = 240;
    public float timeOxygenLost = 0.5f;
    public GUISkin fontGUI;
    private CharacterController character;
    public bool callLostOxygen = false;

    void Start() {
        character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
    }

    void Update() {

        if (oxygen > 100) {
            oxygen = 100;
        }

        // Draining stops at 1, so a value of 1 means oxygen is used up, including when another
        // script sets it to 1. Setting it to 0 keeps this block from firing again on later frames.
        if (oxygen == 1 || (time <= 0 && oxygen != 0)) {
            StopAllCoroutines();
            callLostOxygen = false;
            character.enableTouch = false;
            oxygen = 0;
            StartCoroutine(character.JimmyDie());
        }

        if (callLostOxygen) {
            StartCoroutine(LostOxygen(timeOxygenLost));
            StartCoroutine(LostTime());
            // Clearing the flag means one pair of coroutines is started, not a new pair on every
            // frame.
            callLostOxygen = false;
        }
    }

    IEnumerator LostOxygen(float time) {
        while (oxygen > 1) {
            yield return new WaitForSeconds(time);
            oxygen--;
        }
    }

    IEnumerator LostTime() {
        while (time > 0) {
            yield return new WaitForSeconds(1.0f);
            time--;
        }
    }

    public void StopOxygenLost() {
        StopAllCoroutines();
    }
}

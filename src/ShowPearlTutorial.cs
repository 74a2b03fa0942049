/*
 * Whenever this object's renderer becomes visible to a camera, sets the tutorial's showPearl flag.
 */
using UnityEngine;

public class ShowPearlTutorial : MonoBehaviour {
    void OnBecameVisible(){
		GameObject.Find("_Tutorial").GetComponent<TutorialScript>().showPearl = true;
	}
}

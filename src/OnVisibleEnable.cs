/*
 * Turns off the root's "Radius" and "bot" children while this renderer is seen by no camera, and
 * turns them back on once it becomes visible again.
 */
using UnityEngine;

public class OnVisibleEnable : MonoBehaviour {

	Transform obj;
	public Transform sharkTr;
	private int counter;


	void OnBecameInvisible(){
		enabled = true;

		obj = transform.root.FindChild ("Radius");
		if (obj) {
			obj.gameObject.SetActive(false);
		}

		obj = transform.root.FindChild ("bot");
		if (obj) {
			obj.gameObject.SetActive(false);
			// For shark roots, ActivateShark is still called on the bot's SharkController after
			// the bot has been deactivated.
			if(obj.transform.root.gameObject.tag.Contains("sharkSwim")){
				obj.GetComponent<SharkController>().ActivateShark();
			}
		}
		

	}
	void OnBecameVisible(){
		enabled = false;
		
		obj = transform.root.FindChild ("Radius");
		if (obj) {
			obj.gameObject.SetActive(true);
		}
		
		obj = transform.root.FindChild ("bot");
		if (obj) {
			obj.gameObject.SetActive(true);
		}
		

	}
}

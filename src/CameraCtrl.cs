using UnityEngine;

public class CameraCtrl : MonoBehaviour {
	private CharacterController character;

	private Vector3 position = Vector3.zero;

	// Use this for initialization
	void Start () {
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		//Camera urmareste inaltimea lui Jimmy, x si z raman la fel
		position = transform.position;
		position.y = character.GetJimmyPosition().y;
		transform.position = position;
	}
}

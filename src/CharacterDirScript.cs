/*
 * Sets the character's rotation when an object tagged "touch" enters this object's 2D trigger,
 * picking the angle from this object's name and, for the up and down triggers, from the character
 * controller's current swim direction.
 */
using UnityEngine;

public class CharacterDirScript : MonoBehaviour {
	private CharacterController character;

	private bool jimUp = false;
	private bool jimDown = false;
	private bool jimLeftRight = true;

	private Quaternion rotation;

	// Use this for initialization
	void Start () {
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(transform.name == "DirectionOrz" && coll.gameObject.tag == "touch")
		{
			rotation.eulerAngles = new Vector3(-90f, 180f, 0f);
			character.SetRotation(rotation);
		}
		else if(transform.name == "DirectionUp" && coll.gameObject.tag == "touch")
		{
			// swimL is tested before swimR, so if both flags are true the left-facing angle is
			// used, and if both are false no rotation is set.
			if(character.swimL == true)
			{
				rotation.eulerAngles = new Vector3(-65f, 90f, 90f);
				character.SetRotation(rotation);
			}
			else if(character.swimR == true)
			{
				rotation.eulerAngles = new Vector3(-65f, -90f, -90f);
				character.SetRotation(rotation);
			}
		}
		else if(transform.name == "DirectionDown" && coll.gameObject.tag == "touch")
		{
			if(character.swimL == true)
			{
				rotation.eulerAngles = new Vector3(-65f, -90f, -90f);
				character.SetRotation(rotation);
			}
			else if(character.swimR == true)
			{
				rotation.eulerAngles = new Vector3(-65f, 90f, 90f);
				character.SetRotation(rotation);
			}
		}
	}
}

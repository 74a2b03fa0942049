using UnityEngine;

public class BubbleController : MonoBehaviour {
	private CharacterController character;

	//Viteza cu care urca bubble
	public float speed = 2f;

	private Vector3 position = Vector3.zero;

	// Use this for initialization
	void Start () {
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		//Bubble urca spre suprafata
		position = transform.position;
		position.y += speed * Time.deltaTime;
		transform.position = position;
	}

	/// <summary>
	/// The bubble hands itself to the character, whose BubbleTouch decides by its tag.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "Jimmy")
		{
			character.BubbleSetRef(gameObject);
		}
	}
}

using UnityEngine;

public class BossController : MonoBehaviour {
	private Oxygen oxygen;
	private CharacterController character;
	private ScoreScript totalScore;

	public bool startMove;
	//Mai incet decat Jimmy, care inoata cu 6
	public float speed = 4f;

	private Vector3 position = Vector3.zero;

	// Use this for initialization
	void Start () {
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
		startMove = true;
	}
	
	// Update is called once per frame
	void Update () {
		//Boss-ul il urmareste pe Jimmy, ramane pe z-ul lui
		if(startMove)
		{
			position = character.GetJimmyPosition();
			position.z = transform.position.z;
			transform.position = Vector3.MoveTowards(transform.position, position, speed * Time.deltaTime);
		}
	}

	//Daca il prinde pe Jimmy, ca la rechin
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Jimmy" && Time.time > totalScore.nextDeathTime)
		{
			if(totalScore.lifeNrs > 1){
				character.Respawn();
				totalScore.lifeNrs--;
				totalScore.nextDeathTime = Time.time + 2.0f;
			}else{
				oxygen.oxygen = 1;
				totalScore.lifeNrs--;
				character.enableTouch = false;
			}
		}
	}
}

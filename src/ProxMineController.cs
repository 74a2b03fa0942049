/*
 * Runs on both the mine (tag "proxmine") and its "radius" child trigger, and branches on its own
 * tag. When the player enters the radius, the parent mine turns toward them and starts moving. The
 * mine explodes when it hits walls or the player.
 */
using UnityEngine;

public class ProxMineController : MonoBehaviour {

	public float speed = 8.0f;
	private Oxygen oxygen;
	private CharacterController character;
	private Vector3 velocity = Vector3.zero;
	
	private bool startMove = false;

	public Transform explosion;
	ScoreScript totalScore;

		void Start() {
        oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
        character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
    }

	void OnTriggerEnter2D(Collider2D coll) {
		// && binds tighter than ||, so only a proxmine object explodes on either wall tag.
		if (coll.gameObject.tag == "wall" && gameObject.tag == "proxmine" || coll.gameObject.tag == "wallR" && gameObject.tag == "proxmine") {
			Explode();
		}

		// nextDeathTime makes mine hits within two seconds of a respawn cost no life.
		if (coll.gameObject.tag == "Jimmy" && gameObject.tag == "proxmine" && Time.time > totalScore.nextDeathTime) {
			if(totalScore.lifeNrs > 1){
					totalScore.lifeNrs --;
					totalScore.nextDeathTime = Time.time + 2.0f;
					character.Respawn();
					Explode();
			}else{
					totalScore.lifeNrs--;
					oxygen.oxygen = 1;
					character.enableTouch = false;
					Explode();
			}
		
		}

		if (coll.gameObject.tag == "Jimmy" && gameObject.tag == "radius" && !startMove) {

			transform.parent.transform.LookAt(coll.transform);
			var vector = coll.transform.position - transform.parent.transform.position;
			transform.parent.transform.rotation = Quaternion.FromToRotation (Vector3.forward, vector);

			if (coll.transform.position.x > transform.parent.transform.position.x){
				// The y and z angles are overwritten with 90 or 270, depending on which side the
				// player is on. Only the x angle from FromToRotation is kept.
				transform.parent.transform.eulerAngles = new Vector3 (transform.parent.transform.eulerAngles.x, 90, 90);
			}else{
				transform.parent.transform.eulerAngles = new Vector3 (transform.parent.transform.eulerAngles.x, 270, 270);
			}
			
			startMove = true;
		}
	}

	void Update() {
		if (startMove) {
			transform.parent.transform.Translate (transform.parent.transform.up * speed * Time.deltaTime);
		}
		
	}

	void Explode(){
		Instantiate (explosion, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}
}

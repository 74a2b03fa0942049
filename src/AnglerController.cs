using UnityEngine;
using System.Collections;

/// <summary>
/// One angler is a parent transform tagged anglerSwimL or anglerSwimR with two children, "bot" and
/// "Radius", each running this script: Radius starts the attack, bot bites.
/// </summary>
public class AnglerController : MonoBehaviour {
	private Oxygen oxygen;
	private CharacterController character;
	private ScoreScript totalScore;

	public float atackTime = 3f;//Cat timp ataca
	public float waitForNewAtack = 4f;//Pauza dupa atac
	public float speed = 4f;

	private bool atack = false;
	private bool canAtack = true;

	private Vector3 position = Vector3.zero;

	void Start () {
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
		//rotim pestele in functie de directia in care inoata
		if(transform.parent.transform.tag == "anglerSwimR"){
			transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
		}else{
			transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
		}
	}

	//Jimmy intra in raza - incepe atacul
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag == "Jimmy" && gameObject.tag == "radius" && canAtack){
			StartCoroutine(Atack());
		}
	}

	//daca bot il atinge pe Jimmy, la fel ca rechinul
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "Jimmy" && this.gameObject.name == "bot" && Time.time > totalScore.nextDeathTime){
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

	void Update(){
		//pestele inoata spre Jimmy cat timp ataca
		if(atack){
			position = character.GetJimmyPosition();
			position.z = transform.parent.transform.position.z;
			transform.parent.transform.position = Vector3.MoveTowards(transform.parent.transform.position, position, speed * Time.deltaTime);
		}
	}

	IEnumerator Atack(){
		atack = true;
		canAtack = false;
		yield return new WaitForSeconds(atackTime);
		atack = false;
		yield return new WaitForSeconds(waitForNewAtack);
		canAtack = true;
	}
}

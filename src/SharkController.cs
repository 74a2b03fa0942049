/*
 * Drives one shark that is made of a "bot" child and a "Radius" child under a shared parent. The
 * parent's tag (sharkSwimL/R or sharkEatL/R) selects the behaviour. Both children run this
 * component and reach each other through bot and radius, so each steering decision writes the same
 * flags to both. Bot collisions hurt Jimmy or re-aim the shark, the radius trigger re-aims it as
 * Jimmy enters or leaves, and Update moves the parent. Turning to the other side rebuilds the
 * shark from a mirrored prefab that inherits nrOfHuntTry. Past maxAtackNr it becomes a swimmer
 * until the count is zeroed.
 */
using UnityEngine;
using System.Collections;

public class SharkController : MonoBehaviour {
	
	/// <summary>
	/// Looked up on "_CharacterCtrl" in Start; its oxygen value is forced to 1 when a shark takes
	/// Jimmy's last life.
	/// </summary>
	[HideInInspector]private Oxygen oxygen;//            Scriptul cu ajutorul caruia Controllam oxigenul
	
	/// <summary>
	/// Holds lifeNrs and nextDeathTime, which decide whether a bot hit costs a life and when the
	/// next one may.
	/// </summary>
	[HideInInspector] private ScoreScript totalScore;
	
	/// <summary>
	/// Used to respawn Jimmy, read his position when the bot re-aims, and disable touch input on
	/// the final hit.
	/// </summary>
	private CharacterController character;
	
	private Vector3 velocity = Vector3.zero;
	private Vector3 initPos = Vector3.zero;//            Pozitia Initiala

	private Vector3 position = Vector3.zero;
	
	/// <summary>
	/// Update moves the parent only while startMove is true; if moveLeft and moveRight are both
	/// true, moveLeft wins.
	/// </summary>
	public bool startMove;
	
	public bool moveLeft;
	public bool moveRight;
    /// <summary>
    /// Units per second along the parent's up axis; Update multiplies it by Time.deltaTime, so 5
    /// covers 5 units in one second at any frame rate.
    /// </summary>
    public float speed = 5f;//Miscare
	
	/// <summary>
	/// True until the radius trigger first reacts. Every steering branch clears it on both halves,
	/// after which OnTriggerExit2D (which needs false) handles Jimmy leaving and OnTriggerEnter2D
	/// stops reacting.
	/// </summary>
	public bool onTriggerEnter = true;
	
	/// <summary>
	/// Hunting continues while nrOfHuntTry &lt;= maxAtackNr: with 4, counts 0 to 4 still attack,
	/// and the fifth counted turn (count 5) makes Update swap in a swimming prefab.
	/// </summary>
	public int maxAtackNr = 4;
	
	/// <summary>
	/// Copied into both children of every replacement prefab, so the tally survives the shark being
	/// rebuilt.
	/// </summary>
	public int nrOfHuntTry;
	
	/// <summary>
	/// Seconds a swimming-tagged shark waits after Start before WaitForAtack zeroes both counts.
	/// </summary>
	public float waitForNewAtack = 4f;//Timpul de pauza dintre atacurile rechinilor
	
	public Transform sharkSwimL,sharkSwimR;//Trebuie pentru a schimba rechinul daca nu mai ataca
	
	public Transform sharkEatL,sharkEatR;//Trebuie pentru a schimba rechinul daca este gata de atac		

	/// <summary>
	/// Holds the last spawned prefab just long enough to copy nrOfHuntTry into its children.
	/// </summary>
	private Transform instantiate;//Copie

	/// <summary>
	/// Every branch that changes direction, movement or count writes both of these, keeping the two
	/// halves matched.
	/// </summary>
	public SharkController bot;
	public SharkController radius;

	
	/// <summary>
	/// Parents with an R tag are turned to y=90 and all others to y=270, both with z=90. Swim tags
	/// start the rest timer. Eat tags set both halves moving toward the side named in the tag, so
	/// an Eat prefab spawned by a turn starts moving at once.
	/// </summary>
	void Start () {
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
		//pozitia initiala a rechinului
		initPos = transform.position;
		//rotim rechinul in functie de directia in care inoata
		if(transform.parent.transform.tag == "sharkSwimR" || transform.parent.transform.tag == "sharkEatR"){
			transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
		}else{
			transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f,90f);
		}
		//daca rechinul doar inoata punem pauza cu ajutorul couroutinei WaitForAtack
		if(transform.parent.transform.tag == "sharkSwimR" || transform.parent.transform.tag == "sharkSwimL"){
			StartCoroutine(WaitForAtack(waitForNewAtack));
		}
		//daca rechinul este gata de atac il pornim in directia lui
		if(transform.parent.transform.tag == "sharkEatR"){
			bot.startMove = true;
			radius.startMove = true;
			bot.moveLeft = false;
			radius.moveLeft = false;
			bot.moveRight = true;
			radius.moveRight = true;
		}else if(transform.parent.transform.tag == "sharkEatL"){
			bot.startMove = true;
			radius.startMove = true;
			bot.moveLeft = true;
			radius.moveLeft = true;
			bot.moveRight = false;
			radius.moveRight = false;
		}
	}
	
	/// <summary>
	/// Only the child named "bot" reacts, and only while the count is within maxAtackNr.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		//verificam numarul de atacuri daca este mai mic decat maxAtackNr
		if(nrOfHuntTry <= maxAtackNr){
			//daca bot atinge pe Jimmy si timpul curent este mai mare decat nextDeathTime
			if(coll.gameObject.tag == "Jimmy" && this.gameObject.name == "bot" && Time.time > totalScore.nextDeathTime){
				//daca jimmy mai are mai mult de o viata il readucem la pozitia initiala, scadem lifeNrs
				//si amanam urmatoarea moarte cu 2 secunde
				if(totalScore.lifeNrs > 1){
					// Grace period: a hit at t=10 sets nextDeathTime to 12, so bot hits are
					// ignored until time passes 12.
					character.Respawn();
					totalScore.lifeNrs--;
					totalScore.nextDeathTime = Time.time + 2.0f;
				}else{
					//daca mai are o viata punem oxigenul pe 1 si oprim controlul
					oxygen.oxygen = 1;
					totalScore.lifeNrs--;
					character.enableTouch = false;
				}
			//daca este bot si atinge peretii sau bubblePuf se executa codul
			}else if((coll.gameObject.tag.Contains("wall") && transform.name == "bot") || (coll.gameObject.tag == "bubblePuf" && transform.name == "bot")){
				//pozitia lui jimmy
				position = character.GetJimmyPosition();
				// On a wall or bubblePuf the bot re-aims at Jimmy. The LookAt result is replaced
				// by FromToRotation, which is in turn replaced by eulerAngles in whichever branch
				// runs. If Jimmy's x equals the shark's exactly, no branch runs and the
				// FromToRotation tilt stays.
				transform.parent.transform.LookAt(position);
				Vector3 dir = position - transform.parent.transform.position;
				transform.parent.transform.rotation = Quaternion.FromToRotation(Vector3.forward, dir);
				//ne uitam daca pozitia lui jimmy este mai mare decat pozitia rechinului si tagul este EatR
				if(position.x > transform.parent.transform.position.x && transform.root.gameObject.tag == "sharkEatR"){
					//numaram atacurile
					bot.nrOfHuntTry++;
					radius.nrOfHuntTry++;
					//schimb directia
					bot.moveLeft = false;
					radius.moveLeft = false;
					bot.moveRight = true;
					radius.moveRight = true;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
				//daca pozitia lui jimmy este mai mica decat rechinul si tagul este EatL
				}else if(position.x < transform.parent.transform.position.x && transform.root.gameObject.tag == "sharkEatL"){
					bot.nrOfHuntTry++;
					radius.nrOfHuntTry++;
					//schimb comportamentul
					bot.moveLeft = true;
					radius.moveLeft = true;
					bot.moveRight = false;
					radius.moveRight = false;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
				//altfel creeam un nou prefab de rechin care ataca in directia lui jimmy si il distrugem pe cel vechi
				}else if(position.x > transform.parent.transform.position.x){
					bot.nrOfHuntTry++;
					radius.nrOfHuntTry++;
					bot.moveLeft = false;
					radius.moveLeft = false;
					bot.moveRight = true;
					radius.moveRight = true;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
					// The last try spawns no turned hunter; Update swaps this shark for a swimmer.
					if(nrOfHuntTry > maxAtackNr) return;
					// Each Eat prefab needs direct children named "bot" and "Radius", otherwise
					// FindChild returns null here.
					instantiate = Instantiate(sharkEatR, transform.parent.transform.position,transform.parent.transform.rotation) as Transform;
					instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					// Destroy takes effect after the current frame, so the rest of this callback
					// still runs; the clone already carries the count.
					Destroy(transform.parent.gameObject);
				}else if(position.x < transform.parent.transform.position.x){
					bot.nrOfHuntTry++;
					radius.nrOfHuntTry++;
					bot.moveLeft = true;
					radius.moveLeft = true;
					bot.moveRight = false;
					radius.moveRight = false;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
					if(nrOfHuntTry > maxAtackNr) return;
					instantiate = Instantiate(sharkEatL, transform.parent.transform.position,transform.parent.transform.rotation) as Transform;
					instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					Destroy(transform.parent.gameObject);
				}
			}
		}
	}
	//face acelasi lucru ca si codul de sus doar ca pe trigger
	void OnTriggerEnter2D(Collider2D coll){
		// Runs the same steering as the bot's wall branch, but on the radius-tagged child when
		// Jimmy enters. It does not increment nrOfHuntTry, and it reacts only while onTriggerEnter
		// is still true.
		if(nrOfHuntTry <= maxAtackNr){
			if(coll.tag == "Jimmy" && gameObject.tag == "radius" && onTriggerEnter == true){
				transform.parent.transform.LookAt(coll.gameObject.transform);
				Vector3 dir = coll.gameObject.transform.position - transform.parent.transform.position;
				transform.parent.transform.rotation = Quaternion.FromToRotation(Vector3.forward, dir);
				if(coll.gameObject.transform.position.x > transform.parent.transform.position.x && transform.root.gameObject.tag == "sharkEatR"){
					bot.moveLeft = false;
					radius.moveLeft = false;
					bot.moveRight = true;
					radius.moveRight = true;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
				}else if(coll.gameObject.transform.position.x < transform.parent.transform.position.x && transform.root.gameObject.tag == "sharkEatL"){
					bot.moveLeft = true;
					radius.moveLeft = true;
					bot.moveRight = false;
					radius.moveRight = false;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
				}else if(coll.gameObject.transform.position.x > transform.parent.transform.position.x){
					bot.moveLeft = false;
					radius.moveLeft = false;
					bot.moveRight = true;
					radius.moveRight = true;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
					// The clone gets the current count unchanged, since this trigger does not
					// count tries.
					instantiate = Instantiate(sharkEatR, transform.parent.transform.position,transform.parent.transform.rotation) as Transform;
					instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					Destroy(transform.parent.gameObject);
				}else if(coll.gameObject.transform.position.x < transform.parent.transform.position.x){
					bot.moveLeft = true;
					radius.moveLeft = true;
					bot.moveRight = false;
					radius.moveRight = false;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
					instantiate = Instantiate(sharkEatL, transform.parent.transform.position,transform.parent.transform.rotation) as Transform;
					instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					Destroy(transform.parent.gameObject);
				}
			}
		}
	}
	//functioneaza la fel doar ca se aplica cand jimmy iese din trigger
	void OnTriggerExit2D(Collider2D coll){
		// Mirrors OnTriggerEnter2D for Jimmy leaving the radius. It becomes active once the first
		// reaction has cleared onTriggerEnter, and from then on each exit re-aims the shark.
		if(nrOfHuntTry <= maxAtackNr){
			if(coll.tag == "Jimmy" && gameObject.tag == "radius" && onTriggerEnter == false){
				transform.parent.transform.LookAt(coll.gameObject.transform);
				Vector3 dir = coll.gameObject.transform.position - transform.parent.transform.position;
				transform.parent.transform.rotation = Quaternion.FromToRotation(Vector3.forward, dir);
				if(coll.gameObject.transform.position.x > transform.parent.transform.position.x && transform.root.gameObject.tag == "sharkEatR"){
					bot.moveLeft = false;
					radius.moveLeft = false;
					bot.moveRight = true;
					radius.moveRight = true;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
				}else if(coll.gameObject.transform.position.x < transform.parent.transform.position.x && transform.root.gameObject.tag == "sharkEatL" ){
					bot.moveLeft = true;
					radius.moveLeft = true;
					bot.moveRight = false;
					radius.moveRight = false;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
				}else if(coll.gameObject.transform.position.x > transform.parent.transform.position.x){
					bot.moveLeft = false;
					radius.moveLeft = false;
					bot.moveRight = true;
					radius.moveRight = true;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 90f, 90f);
					instantiate = Instantiate(sharkEatR, transform.parent.transform.position,transform.parent.transform.rotation) as Transform;
					instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					Destroy(transform.parent.gameObject);
				}else if(coll.gameObject.transform.position.x < transform.parent.transform.position.x){
					bot.moveLeft = true;
					radius.moveLeft = true;
					bot.moveRight = false;
					radius.moveRight = false;
					bot.startMove = true;
					radius.startMove = true;
					bot.onTriggerEnter = false;
					radius.onTriggerEnter = false;
					transform.parent.transform.eulerAngles = new Vector3(transform.parent.transform.eulerAngles.x, 270f, 90f);
					instantiate = Instantiate(sharkEatL, transform.parent.transform.position,transform.parent.transform.rotation) as Transform;
					instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
					Destroy(transform.parent.gameObject);
				}
			}
		}
	}
	//miscam rechinul, iar cand a depasit numarul de atacuri il inlocuim cu un rechin care doar inoata
	void Update(){
		// Only the bot child moves the shared parent, so the pair moves once per frame rather than
		// twice; moveLeft negates the speed.
		if(transform.name == "bot" && nrOfHuntTry <= maxAtackNr){
			if(startMove){
				if(moveLeft){
					transform.parent.transform.Translate(transform.parent.transform.up  * -speed * Time.deltaTime);
				}else if(moveRight){
					transform.parent.transform.Translate(transform.parent.transform.up * speed * Time.deltaTime);
				}
			}
		}else if(transform.name == "bot" && nrOfHuntTry > maxAtackNr){
			// Past the limit, an Eat parent is swapped for the matching Swim prefab with identity
			// rotation. The clone's Start re-rotates it by tag and starts WaitForAtack.
			// Swim-tagged parents over the limit match neither branch and stay still until their
			// count is reset.
			if(transform.parent.transform.tag == "sharkEatR"){
				instantiate = Instantiate(sharkSwimR, transform.parent.transform.position,Quaternion.identity) as Transform;
				instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
				instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
				Destroy(transform.parent.gameObject);
			}else if(transform.parent.transform.tag == "sharkEatL"){
				instantiate = Instantiate(sharkSwimL, transform.parent.transform.position,Quaternion.identity) as Transform;
				instantiate.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
				instantiate.FindChild("Radius").GetComponent<SharkController>().nrOfHuntTry = nrOfHuntTry;
				Destroy(transform.parent.gameObject);
			}
		}
	}
	//dupa ce trece timpul punem nrOfHuntTry = 0
	public IEnumerator WaitForAtack (float time) {
		// WaitForSeconds uses scaled time, so a paused game delays the reset. With the default of
		// 4, both counts return to 0 four seconds after Start, which re-enables collisions,
		// triggers and movement.
		yield return new WaitForSeconds(time);
		bot.nrOfHuntTry = 0;
		radius.nrOfHuntTry = 0;
	}
	//reseteaza numarul de atacuri al rechinului
	public void ActivateShark (){
		// Performs the same reset as WaitForAtack, but immediately.
		bot.nrOfHuntTry = 0;
		radius.nrOfHuntTry = 0;
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CharacterController : MonoBehaviour {
	// Dictionary that points to the RevMob IDs
private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>() {
		{ "Android", "YOUR_ANDROID_REVMOB_APP_ID" },
		{ "IOS", "copy your iOS RevMob Media ID here" },
	};

	// RevMob instance
	private RevMob revmob;
	private GameObject bubbleRef;
	private Oxygen oxygen;
	private CameraCtrl cameraCtrl;
	private EnemyCreator enemyCreator;
	private GUIScript guiScript;
	private ScoreScript totalScore;
	private systemScore coins;

	private Vector3 initPos = new Vector3(-4.4f, 6.1f, -8f);
	private Vector3 position = Vector3.zero;
	private Vector3 scale = new Vector3(0.7f, 0.7f, 0.7f);
	private Vector3 velocity = Vector3.zero;
	private Vector3 newPos = Vector3.zero;

	private Quaternion initRot;
	private Transform instantiated;

	private float fallSpeed = -6f;
	private float swimSpeed;
	private float screenW;
	private float screenH;

	public bool fall = false;
	public bool enableTouch = false;
	public bool bubbleTrap = false;
	public bool fallEnded = false;
	public bool jimmyIsDead = false;

	Touch touch;
	public int nrOfTouchs;

	public float maxSpeed = 5f;
	public float accelelration = 5f;
	public float deceleration = 5f;

	// Sounds for in game
	public AudioClip bubbleInSound;
	public AudioClip bubbleOutSound;
	public AudioClip bubbleMSound;
	public AudioClip bubbleSSound;
	public AudioClip jimmyDieSound;
	public AudioClip getPearlSound;
	public AudioClip respawn;

	// Bubble gfx
	public Transform plus2;
	public Transform plus4;
	public Transform plus6;

	// AdMob coses
	private AdmobMIRETRA_Interstitial bannerAdmob;
	public static int admobMaxDeads = 0;

	public static int aCumparat = 0;

	// Jimmy prefab placeholders
	public Transform jimmyBubbleL;
	public Transform jimmyBubbleR;
	public Transform jimmyFall;
	public Transform jimmyIdle;
	public Transform jimmySwimL;
	public Transform jimmySwimR;
	public Transform jimmyDead;

	public bool swimL = true;
	public bool swimR = true;
	public int maxNrOfTap = 1;

	// Awake() is called before the Start function

	void Awake () {
		// RevMob is started in Awake so the instance exists before any Start or Update on other
		// objects can ask for an ad.
		revmob = RevMob.Start (REVMOB_APP_IDS, "_CharacterCtrl");
	}

	// Use this for initialization
	void Start () {
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
		cameraCtrl = GameObject.Find("_Main Camera").GetComponent<CameraCtrl>();
		enemyCreator = GameObject.Find("_EnemyCreator").GetComponent<EnemyCreator>();
		guiScript = GameObject.Find("_GUI").GetComponent<GUIScript>();
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();

		initRot = Quaternion.Euler(-90f, -180f, -8f);

		//Script instantiaza characterul, cu scriptul original
		instantiated = Instantiate(jimmyIdle, initPos, initRot) as Transform;

		screenH = Screen.height;
		screenW = Screen.width;

		coins = GameObject.Find("_CharacterCtrl").GetComponent<systemScore>();
		aCumparat = PlayerPrefs.GetInt("acumparatads");

		// The interstitial object is looked up only for players who have not paid and from level 2
		// on; elsewhere bannerAdmob stays null and JimmyDie skips it.
		if (aCumparat != 1 && totalScore.levelNr > 1) {
			bannerAdmob = GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Re-read every frame so a purchase made during play stops ads without reloading the
		// scene.
		aCumparat = PlayerPrefs.GetInt("acumparatads");

		//Animatie cadere
		if(fall == true && fallEnded == false)
		{
			//Script de cadere,
			//Script de schimbare unghi jmmy
			Fall();
		}

		else if(fall == false && guiScript.play == true)
		{
			//Trecem de pe modelul Idle la cel de pe modelul Fall
			fall = true;
			//Preia variabila pentru a opri in monenul respectiv scaderea oxygenului
			oxygen.callLostOxygen = true;
			JimmyFall();
			GameObject.Find("char_pirate_boss").animation.Stop();
			enemyCreator.breath = true;
			enemyCreator.StartBreath();
			guiScript.isPlaying = true;
		}

		// Scale grows by 0.1 per second from 0.7 until x reaches 1, so about 3 seconds after the
		// fall starts.
		if(fall == true)
		{
			//Script de crestere scara
			if(scale.x < 1)
			{
				scale.x += 0.1f * Time.deltaTime;
				scale.y += 0.1f * Time.deltaTime;
				scale.z += 0.1f * Time.deltaTime;
				instantiated.localScale = scale;
			}

			//Script pentru miscarile lui Jmimy
			if(enableTouch == true && fallEnded == true)
			{
				// The newest touch is used, so with several fingers down the last one placed
				// steers.
				if(Input.touchCount > 0)
				{
					touch = Input.GetTouch(Input.touchCount - 1);

					position.x = touch.position.x;
					position.y = touch.position.y;
					// Depth handed to ScreenToWorldPoint; it sets the plane the tap is projected
					// onto, so changing it moves every target point.
					position.z = 42f;

					//Punem jmmy in pozitia unde a dat tap
					newPos = Camera.main.ScreenToWorldPoint(position);

					//Cand jimmy se misca mai in dreapta doar atunci cand il apasi mai in dreaptsa
					//padea si in dreapta camerei - si nu era bine asa
					if(position.x > screenW / 2 || Camera.main.ScreenToWorldPoint(position).x > GetJimmyPosition().x)
					{
						//Pune modelul de swimR
						if(swimL == true)
						{
							JimmySwimR();
							// The new model starts at prefab scale, so the growing scale is
							// reapplied straight away.
							instantiated.localScale = scale;

							swimL = false;
							swimR = true;
						}
					}
					else
					{
						//Pune modelul de swimL
						if(swimR == true)
						{
							JimmySwimL();
							instantiated.localScale = scale;

							swimL = true;
							swimR = false;
						}
					}
				}

				//Jmimy se indreapta spre pozitia respectiva
				instantiated.position = Vector3.MoveTowards(instantiated.position , newPos, 6 * Time.deltaTime);
			}
		}

		//Scriptul cu bubble, in caz ca atinge
		if(bubbleRef != null && jimmyIsDead == false)
		{
			BubbleTouch();
		}
	}

	/// <summary>
	/// Called by bubbles on contact; the stored object is acted on in the next Update.
	/// </summary>
	public void BubbleSetRef(GameObject bubble)
	{
		bubbleRef = bubble.gameObject;
	}

	//Scriptul de chak la bbl
	public void BubbleTouch()
	{
		// Small bubble gives 2 oxygen, medium gives 4; both are used up at once and the reference
		// is cleared so they count once.
		if(bubbleRef.tag == "bubbleS")
		{
			oxygen.oxygen += 2;
			Destroy(bubbleRef);
			bubbleRef = null;

			//Echvivalentul lui Instantiate
			Instantiate(plus2, Vector3.zero, Quaternion.identity);

			audio.Stop();
			audio.clip = bubbleSSound;
			audio.Play();
		}
		else if(bubbleRef.tag == "bubbleM")
		{
			oxygen.oxygen += 4;
			Destroy(bubbleRef);
			bubbleRef = null;

			//Echvivalentul lui Instantiate
			Instantiate(plus4, Vector3.zero, Quaternion.identity);

			audio.Stop();
			audio.clip = bubbleMSound;
			audio.Play();
		}
		//Jmmy nu poate sa iasa din bubble din care intra
		//Doar cand a lovit trap - are acces la toate bubble
		else
		{
			//Sunt folosite doua scripturi diferite - unu pt mapele L si altul pt R
			//in caz ca si jimmy e in L, si trzie o mina spre exemplu tot il apuca

			if(swimL == true)
			{
				// First frame of contact: enter the trap. On later frames bubbleTrap is true and
				// the escape branch runs instead.
				if(bubbleTrap == false)
				{
					oxygen.oxygen += 6;
					//Modelul de swim depinde de unde a intrat in bbl
					JimmyBubbleL();
					enableTouch = false;
					bubbleTrap = true;
					// Tap count restarts on every trap so earlier taps never count toward this
					// escape.
					nrOfTouchs = 0;
					enemyCreator.breath = false;

					//Echvivalentul lui Instantiate
					Instantiate(plus6, Vector3.zero, Quaternion.identity);

					audio.Stop();
					audio.clip = bubbleInSound;
					audio.Play();
				}
				else
				{
					// Pulls the diver onto the moving bubble every frame while trapped.
					instantiated.position = Vector3.SmoothDamp(instantiated.position, bubbleRef.transform.position, ref velocity, 0.03f);

					if(Input.touchCount > 0)
					{
						Touch t = Input.GetTouch(0);
						// Only the first frame of a touch counts, so holding a finger down is one
						// tap.
						if(t.phase == TouchPhase.Began)
						{
							nrOfTouchs ++;

							if(nrOfTouchs >= maxNrOfTap && jimmyIsDead == false)
							{
								if(GameObject.Find("_ScoreObj").GetComponent<ScoreScript>().levelNr == 1)
								{
									// In level 1 escaping marks this tutorial step as done.
									GameObject.Find("_Tutorial").GetComponent<TutorialScript>().passed3 = true;
								}
								Destroy(bubbleRef);
								bubbleRef = null;
								bubbleTrap = false;

								//jmmy trebuie sa se miste pentru prima data inainte ca ter sa afiseze modelul de swim
								enableTouch = true;
								TutorialScript.showTutorial = false;
								//Modelul de swim depinde de unde si-a pierdut inima
								JimmySwimL();

								enemyCreator.breath = true;
								enemyCreator.StartBreath();

								audio.Stop();
								audio.clip = bubbleOutSound;
								audio.Play();
							}
						}
					}
				}
			}
			else if(bubbleTrap == false)
			{
				oxygen.oxygen += 6;
				//Modelul de swim depinde de unde a intrat in bbl
				JimmyBubbleR();
				enableTouch = false;
				bubbleTrap = true;
				nrOfTouchs = 0;
				enemyCreator.breath = false;

				//Echvivalentul lui Instantiate
				Instantiate(plus6, Vector3.zero, Quaternion.identity);

				audio.Stop();
				audio.clip = bubbleInSound;
				audio.Play();
			}
			else
			{
				instantiated.position = Vector3.SmoothDamp(instantiated.position, bubbleRef.transform.position, ref velocity, 0.03f);

				if(Input.touchCount > 0)
				{
					Touch t = Input.GetTouch(0);
					if(t.phase == TouchPhase.Began)
					{
						nrOfTouchs ++;

						if(nrOfTouchs >= maxNrOfTap && jimmyIsDead == false)
						{
							if(GameObject.Find("_ScoreObj").GetComponent<ScoreScript>().levelNr == 1)
							{
								GameObject.Find("_Tutorial").GetComponent<TutorialScript>().passed3 = true;
							}

							Destroy(bubbleRef);
							bubbleRef = null;
							bubbleTrap = false;

							//jmmy trebuie sa se miste pentru prima data inainte ca ter sa afiseze modelul de swim
							enableTouch = true;
							TutorialScript.showTutorial = false;
							//Modelul de swim depinde de unde si-a pierdut inima
							JimmySwimR();

							enemyCreator.breath = true;
							enemyCreator.StartBreath();

							audio.Stop();
							audio.clip = bubbleOutSound;
							audio.Play();
						}
					}
				}
			}
		}
	}

	//Functie folosita pe alte scripturi
	//Preia pozitia lui jimmy
	public Vector3 GetJimmyPosition()
	{
		// Falls back to the origin if no diver exists, so callers never get a null.
		if(instantiated != null)
		{
			return instantiated.position;
		}
		else
		{
			return new Vector3(0f, 0f, 0f);
		}
	}

	//Functiile instantiaza Jmmy pe modele diferite si ii trimite diverse informatii

	//Primeste si seteaza un unghi nou la jmmy - cade, se misca pe modelul de swim
	public void SetRotation(Quaternion rot)
	{
		instantiated.rotation = rot;
	}

	/// <summary>
	/// Falling is skipped while held in a trap, but a dead diver keeps falling even if it was
	/// trapped.
	/// </summary>
	private void Fall()
	{
		if(bubbleTrap == false || jimmyIsDead == true)
		{
			//Jimmy se indreapta spre jos
			instantiated.Translate(Vector3.forward * fallSpeed * Time.deltaTime);
			//Dupa ce se translateaza se reseteaza pe axa Z
			position = instantiated.position;
			// Depth is pinned to -8 after each step so translating along the model's forward axis
			// never shifts it in depth.
			position.z = -8f;
			instantiated.position = position;
			//Modelul cu cad e obiectul original de aceea nu il instantiez de fiecare data
			instantiated.rotation = initRot;
		}
	}

	public void JimmyIdle()
	{
		// Every model swap stops coroutines first so a pending WaitForSwim or JimmyRespawn cannot
		// act on the object being replaced.
		StopAllCoroutines();

		position = instantiated.position;
		Destroy(instantiated.gameObject);
		// Idle goes back to the start point, not the current position, and to the 0.7 start scale.
		instantiated = Instantiate(jimmyIdle, initPos, initRot) as Transform;
		instantiated.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	private void JimmyBubbleL()
	{
		StopAllCoroutines();

		//Primeste pozitia curenta de la obiectul instantiat
		position = instantiated.position;
		Destroy(instantiated.gameObject);
		instantiated = Instantiate(jimmyBubbleL, position, initRot) as Transform;
	}

	private void JimmyBubbleR()
	{
		StopAllCoroutines();

		position = instantiated.position;
		Destroy(instantiated.gameObject);
		instantiated = Instantiate(jimmyBubbleR, position, initRot) as Transform;
	}

	private void JimmyFall()
	{
		StopAllCoroutines();

		position = instantiated.position;
		Destroy(instantiated.gameObject);
		instantiated = Instantiate(jimmyFall, position, initRot) as Transform;
		instantiated.Translate(Vector3.forward * fallSpeed * Time.deltaTime);

		// After 1 second of falling the diver switches to swimming and takes touch input.
		StartCoroutine(WaitForSwim(1f));
	}

	public void JimmySwimL()
	{
		StopAllCoroutines();

		position = instantiated.position;
		Destroy(instantiated.gameObject);
		instantiated = Instantiate(jimmySwimL, position, initRot) as Transform;
		instantiated.localScale = scale;
		// Swim models clear the bubble state, so leaving a trap ends any pending bubble handling.
		bubbleRef = null;
		bubbleTrap = false;
	}

	public void JimmySwimR()
	{
		StopAllCoroutines();

		position = instantiated.position;
		Destroy(instantiated.gameObject);
		instantiated = Instantiate(jimmySwimR, position, initRot) as Transform;
		instantiated.localScale = scale;
		bubbleRef = null;
		bubbleTrap = false;
	}

	public void Respawn()
	{
		StartCoroutine(JimmyRespawn());

		AudioSource.PlayClipAtPoint(respawn, transform.position);
		audio.Play();
	}

	//SCRIPTUL PENTRU REVMOB
	public void PentruRevmob()
	{
		if(totalScore.levelNr > 2 && PlayerPrefs.GetInt("acumparatads") != 1)
		{
			revmob.ShowFullscreen ();
			revmob.ShowPopup ();
		}
	}

	public IEnumerator JimmyDie()
	{
		//Afiseaza cand jimmy moare
		if(aCumparat != 1)
		{
			// From level 4 every third death shows a RevMob fullscreen ad.
			if(totalScore.levelNr > 3)
			{
				AdmobMIRETRA_Interstitial.revmobInterstitial ++;
			}
			AdmobMIRETRA_Interstitial.admobInterstitial ++;

			// Every second death shows the AdMob interstitial, if it was found in Start, and the
			// counter restarts.
			if(AdmobMIRETRA_Interstitial.admobInterstitial == 2)
			{
				if(bannerAdmob != null)
				{
					bannerAdmob.showInterstitial();
				}
				revmob.CreateFullscreen();
				AdmobMIRETRA_Interstitial.admobInterstitial = 0;
			}

			if(AdmobMIRETRA_Interstitial.revmobInterstitial == 3)
			{
				revmob.ShowFullscreen();
				AdmobMIRETRA_Interstitial.revmobInterstitial = 0;
			}
		}

		StopAllCoroutines();
		
		position = instantiated.position;
		Destroy(instantiated.gameObject);
		instantiated = Instantiate(jimmyDead, position, initRot) as Transform;
		instantiated.localScale = scale;
		
		// The dead flag is set after 0.1 s, so for that moment bubble handling can still run.
		yield return new WaitForSeconds(0.1f);

		jimmyIsDead = true;
		fallEnded = false;
		// A dead diver sinks slower, at 1 unit per second, through Fall.
		fallSpeed = -1f;
		
		audio.Stop();
		audio.clip = jimmyDieSound;
		audio.Play();
	}

	//Functii pentru butoanele din GUIScript
	public void RestartGame()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void NextLevel()
	{
		//ma ajuta sa sar peste level-ul curent si sa trec la urmatoru
		string lvl = Application.loadedLevelName.Split('_')[1];
		int lvlNr = 1;
		if (Int32.TryParse (lvl, out lvlNr)) {
			lvlNr++;
			lvl = "Level_" + lvlNr.ToString();
			Application.LoadLevel(lvl);
		}
	}

	private IEnumerator WaitForSwim(float time)
	{
		yield return new WaitForSeconds(time);
		JimmySwimR();		

		// The water collider turns solid once the dive ends so the diver stays in the water.
		GameObject.Find("_WaterCollider").collider2D.isTrigger = false;
		//Jimmy poate sa inceapa sa se miste cand cam cade
		enableTouch = true;
		fallEnded = true;
		// First target after landing, so the diver swims on until the player taps.
		newPos.Set(2f, -4f, -8f);
	}

	//Rotire scena dupa revive - cand jimmy e scos dintr-o plasa, si cand moare
	private IEnumerator JimmyRespawn()
	{
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, 8f);
		instantiated.position = position;
		yield return new WaitForSeconds(0.1f);
		position.Set(instantiated.position.x, instantiated.position.y, -8f);
		instantiated.position = position;
	}

	public void PlayPearlSound()
	{
		audio.Stop();
		audio.clip = getPearlSound;
		audio.Play();
	}

	//Contorizeaza mortile pentru reclamele admob
	private void ShowAdmobFullBanner()
	{
		totalScore.admobDeads ++;
	}
}

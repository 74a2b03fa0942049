/*
 * Adds one coin to ScoreScript when Jimmy touches the pickup and trades coins for lives.
 */
using UnityEngine;

public class diamantScript : MonoBehaviour {
	
	private Transform diamantObj;
	
	private ScoreScript totalScore;
	
	public AudioClip diamant;
	
	public AudioClip viataSound;
	//daca este diamond
	public bool diamond;
	void Start () {
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
	}
	void OnCollisionEnter2D(Collision2D collider){
		if(collider.gameObject.tag == "Jimmy"){
			totalScore.coinCount++;
			Destroy(gameObject);
			AudioSource.PlayClipAtPoint(diamant, transform.position);
			audio.Play();
			// Every 5 coins become one life while lives are below 6: with 3 lives and coins
			// reaching 5, lives become 4 and coins 0. At 6 lives coins keep piling up.
			if(totalScore.lifeNrs < 6 && totalScore.coinCount >= 5){
				totalScore.lifeNrs++;
				totalScore.coinCount -= 5;
				AudioSource.PlayClipAtPoint(viataSound, transform.position);
				audio.Play();
			}
		}
	}
	/// <summary>
	/// The animation runs only while the pickup is on screen.
	/// </summary>
	void OnBecameVisible () {
		animation.Play();
	}
	
	void OnBecameInvisible () {
		animation.Stop();
	}
}

/*
 * Hurts the player when an object tagged Jimmy enters this mine's 2D trigger, spawns the explosion
 * and minus10 effects, then ignores further contacts for waitForNextExpTime seconds.
 */
using UnityEngine;
using System.Collections;

public class MineController : MonoBehaviour 
{
	public Transform explosion;
	
	private Oxygen oxygen;
	private CharacterController character;
	
	public Transform minus10;
	
	private ScoreScript totalScore;
	
	private bool onTriggerEnter = true;
	
	public float waitForNextExpTime = 3f;
	public int damage = 10;
	
	void Start()
	{
		oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		
		totalScore = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(onTriggerEnter)
		{
			if(coll.gameObject.tag == "Jimmy" && gameObject.tag == "mine")
			{
				// Oxygen never drops to zero here: 25 becomes 15, but a hit at 10 or below leaves
				// 1, sets lives to 0 and turns off touch control.
				if(oxygen.oxygen>damage)
				{
					oxygen.oxygen -= damage;
				}
				else
				{
					oxygen.oxygen = 1;
					totalScore.lifeNrs = 0;
					
					character.enableTouch = false;
				}
				Instantiate(minus10, Vector3.zero, Quaternion.identity);
				Explode();
				StartCoroutine(WaitForNextExplosion());
			}
		}
	}
	
	void Explode()
	{
		Instantiate(explosion, transform.position, Quaternion.identity);
	}
	
	IEnumerator WaitForNextExplosion()
	{
		onTriggerEnter = false;
		yield return new WaitForSeconds(waitForNextExpTime);
		onTriggerEnter = true;
	}
}

/*
 * Sways the object sideways without end. Every 1.5 s the coroutine sets a target 1.5 units right
 * or left of the current position, alternating and starting right. Update eases toward that target
 * with SmoothDamp using a 1.5 s smooth time.
 */
using UnityEngine;
using System.Collections;

public class WavesScript : MonoBehaviour {
	
	public bool right = true;
	
	private  Vector3 velocity = Vector3.zero;
	private Vector3 wavePos = Vector3.zero;
	
	void Start(){
		StartCoroutine(AnimeWaves()); 
	}
	
	void Update () {
		transform.position = Vector3.SmoothDamp(transform.position, wavePos, ref velocity, 1.5f);
	}
	
	IEnumerator AnimeWaves () {
		while (true) {
			if(right){ 
				wavePos = transform.position;
				wavePos.x += 1.5f;
				right = false;
			}else{
				wavePos = transform.position;
				wavePos.x -= 1.5f;
				right = true;
			}
				yield return new WaitForSeconds(1.5f);
		}
	}
}

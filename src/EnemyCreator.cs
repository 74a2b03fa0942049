/*
 * Spawns the level's fish and bubbles and shows a marker that follows the player's pointer. Start
 * reads spawn points and difficulty bounds from named scene objects, then starts two coroutines
 * that run side by side: one releases fish in pairs at random heights, the other releases random
 * bubbles forever from a point that shifts sideways. Update creates, moves and destroys the marker
 * from mouse or touch input each frame. StartBreath begins a third coroutine that puffs bubbles
 * beside two positions while breath stays true.
 */
using UnityEngine;
using System.Collections;

public class EnemyCreator : MonoBehaviour
{
	/// <summary>
	/// Supplies the second puff position through GetJimmyPosition in CreateBubbleSS.
	/// </summary>
	private CharacterController character;
	
	public Transform fishA;
	public Transform fishB;
	
	
	public Transform touchPoint;
	private Transform instantiate;
	
	private Quaternion initRot;
	private Quaternion touchRot;
	
	/// <summary>
	/// CreateBubbles picks only among indexes 0 to 2 of this array.
	/// </summary>
	public Transform[] bubbles = new Transform[3];
	
	private Vector3 pestebalon = Vector3.zero;
	
	private Vector3 fishPos = Vector3.zero;
	
	private Vector3 bubblePos = Vector3.zero;
	private Vector3 bubbleSSPos = Vector3.zero;
	
	private Vector3 touchPos = Vector3.zero;
	
	/// <summary>
	/// Read by the CreateBubbleSS loop, so it must already be true when StartBreath is called or no
	/// puffs appear.
	/// </summary>
	public bool breath;
	
	/// <summary>
	/// True while a marker instance exists; Update uses it to choose between creating the marker
	/// and moving it.
	/// </summary>
	public bool touchExists;
	
	private Vector3 fundulApei = Vector3.zero;


	/// <summary>
	/// These inspector values are only defaults; Start replaces them and nrOfFish with the values
	/// from the difficulty object.
	/// </summary>
	public float sus = -13f;
	public float jos = -70f;
	
	public int nrOfFish = 5;
	
	
	void Start() 
	{
		character = GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>();
		initRot = Quaternion.Euler(-90f, -180f, 0);
		
		touchRot = Quaternion.Euler(270, 0, 0);
		
		
		bubblePos = GameObject.Find("Pearl").GetComponent<PearlController>().GetPearlPosition();
		fundulApei =  GameObject.Find("perlamica").GetComponent<Transform>().position;
		pestebalon =  GameObject.Find("PesteBalon").GetComponent<Transform>().position;
		
		// Both spawn points are nudged one unit before use.
		fundulApei.x++;
		bubblePos.y++;
		
		sus = GameObject.Find("_DificultyLevel").GetComponent<DificultyScript>().sus;
		jos = GameObject.Find("_DificultyLevel").GetComponent<DificultyScript>().jos;
		
		nrOfFish = GameObject.Find("_DificultyLevel").GetComponent<DificultyScript>().nrOfFish;
		
		// The two coroutines run at the same time; CreateFish ends after nrOfFish passes, while
		// CreateBubbles never ends.
		StartCoroutine(CreateFish(1.0f,nrOfFish));
		
		StartCoroutine(CreateBubbles(1.0f));
	}
	
	void Update() 
	{
		// Mouse input takes priority over touches; z = 41 sets how far in front of the camera
		// ScreenToWorldPoint places the marker.
		if(Input.GetMouseButton(0))
		{
			if(!touchExists)
			{
				touchPos = Input.mousePosition;
				touchPos.z = 41f;
				touchPos = Camera.main.ScreenToWorldPoint(touchPos);
				instantiate = Instantiate( touchPoint, touchPos, touchRot) as Transform;
				
				touchExists = true;
			}
			else
			{
				touchPos = Input.mousePosition;
				touchPos.z = 41f;
				touchPos = Camera.main.ScreenToWorldPoint(touchPos);
				instantiate.position = touchPos;
			}
		}
		else
			if( Input.touchCount > 0)
			{
				if(!touchExists)
				{
					// When several fingers are down, the last touch in the list drives the marker.
					touchPos = Input.touches[Input.touchCount-1].position;
					touchPos.z = 41f;
					touchPos = Camera.main.ScreenToWorldPoint(touchPos);
					instantiate = Instantiate( touchPoint, touchPos, touchRot) as Transform;
					
					touchExists = true;
				}
				else
				{
					touchPos = Input.touches[Input.touchCount-1].position;
					touchPos.z = 41f;
					touchPos = Camera.main.ScreenToWorldPoint(touchPos);
					instantiate.position = touchPos;
				}
			}
			else
			if(instantiate!= null)
			{	
				Destroy(instantiate.gameObject);
				instantiate = null;
				touchExists = false;
			}
	}
	
	public void StartBreath()
	{
		StartCoroutine(CreateBubbleSS());
	}
	
	IEnumerator CreateBubbleSS()
	{
		// breath is checked only once per pass, so after it turns false up to four more puffs can
		// still appear over about 0.4 seconds.
		while(breath)
		{
			yield return new WaitForSeconds(0.1f);
			bubbleSSPos = pestebalon;
			bubbleSSPos.x -= 0.2f;
			Instantiate(bubbles[3], bubbleSSPos, initRot);
	
			yield return new WaitForSeconds(0.1f);
			bubbleSSPos = pestebalon;
			bubbleSSPos.x += 0.2f;
			Instantiate(bubbles[3], bubbleSSPos, initRot);
	
			yield return new WaitForSeconds(0.1f);
			bubbleSSPos = character.GetJimmyPosition();
			bubbleSSPos.x -= 0.2f;
			Instantiate(bubbles[3], bubbleSSPos, initRot);
	
			yield return new WaitForSeconds(0.1f);
			bubbleSSPos = character.GetJimmyPosition();
			bubbleSSPos.x += 0.2f;
			Instantiate(bubbles[3], bubbleSSPos, initRot);
		}
	}
	
	/// <summary>
	/// Each pass spawns one fishA and one fishB, so nr = 5 with time = 1 gives 10 fish over about
	/// 10 seconds.
	/// </summary>
	IEnumerator CreateFish(float time, int nr)
	{
		int i = 0;
		while(i< nr)
		{
			
			
			yield return new WaitForSeconds(time);
			// x and z are fixed; only the height is random, between sus and jos.
			fishPos.Set(-9f, Random.Range(sus, jos), -6f);
			Instantiate(fishA, fishPos, initRot);
	
			yield return new WaitForSeconds(time);
			fishPos.Set(-9f, Random.Range(sus, jos), -6f);
			Instantiate(fishB, fishPos, initRot);
			i++;
		}
	}
	
	/// <summary>
	/// One cycle spawns two bubbles at x + 3.9, two back at the start x, then two at x + 0.3 and
	/// two at the start x again, so the point never drifts; with time = 1 a cycle takes 12 seconds.
	/// </summary>
	IEnumerator CreateBubbles(float time)
	{
		while(true)
		{
			yield return new WaitForSeconds(2f);
			fundulApei.x +=3.9f;
			// Random.Range with ints excludes the upper bound, so this yields 3 to 122 and % 3
			// maps it to index 0, 1 or 2.
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			yield return new WaitForSeconds(2f);
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			yield return new WaitForSeconds(2f);
			fundulApei.x -=3.9f;
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			yield return new WaitForSeconds(2.0f);
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			
			yield return new WaitForSeconds(time);
			fundulApei.x +=0.3f;
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			yield return new WaitForSeconds(time);
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			yield return new WaitForSeconds(time);
			fundulApei.x -=0.3f;
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
			
			yield return new WaitForSeconds(time);
			Instantiate(bubbles[Random.Range(3,123)%3], fundulApei, initRot);
		}
	}
	
}

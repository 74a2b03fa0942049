using UnityEngine;

public class butelieOxygen : MonoBehaviour {

    private CharacterController character;
    private Oxygen oxygen;
    private GUIScript guiScript;
	
	public AudioClip oxygenbottle;

    public Transform plus50;

    // Use this for initialization
    void Start()
    {
		//scripturile pentru oxigen, ca sa schimbam valorile
        oxygen = GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>();
        guiScript = GameObject.Find("_GUI").GetComponent<GUIScript>();
    }
	//daca acest script are coliziuni cu jimmy avem efect +50 oxygen
	void OnCollisionEnter2D(Collision2D collidere)
	{
		if (collidere.gameObject.tag == "Jimmy")
		{
			// No upper limit is applied to the oxygen here.
			oxygen.oxygen += 50;
			// The +50 effect is always spawned at the world origin, not at the bottle.
			Instantiate(plus50, Vector3.zero, Quaternion.identity);
			Destroy(gameObject);

			// PlayClipAtPoint makes its own audio object, so the sound carries on after this
			// object is destroyed.
			AudioSource.PlayClipAtPoint(oxygenbottle, transform.position);
			audio.Play();
		}
	}
}

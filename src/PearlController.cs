/*
 * When an object tagged "Jimmy" touches the pearl, it flags the pirate ship, plays the pearl
 * sound, spawns a "boss" and then destroys itself.
 */
using UnityEngine;

public class PearlController : MonoBehaviour {

    Quaternion initRot;
	public Transform boss;
	Vector3 bossPos = Vector3.zero;
    // Use this for initialization
    void Start () {
        initRot = Quaternion.Euler(270, 180, 0);
		bossPos = transform.position;
		// The boss spawns 10 units below the pearl's starting position, at a fixed z of -9.
		bossPos.y = bossPos.y - 10;
		bossPos.z = -9;
    }


    // Update is called once per frame
    void Update () {
    }

    void OnTriggerEnter2D (Collider2D coll) {

		if (coll.gameObject.tag == "Jimmy") {
			GameObject.Find("env_pirate_ship_parent").GetComponent<ShipController>().pearlGeted = true;
			GameObject.Find("_CharacterCtrl").GetComponent<CharacterController>().PlayPearlSound ();	
			Transform bossTr = Instantiate(boss, bossPos, initRot) as Transform;
			bossTr.name = "boss";
			Destroy (gameObject);
		}
	
	}

	public Vector3 GetPearlPosition(){
		return transform.position;
	}
}

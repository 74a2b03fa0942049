using UnityEngine;

public class PesteBalonPos : MonoBehaviour {

	Quaternion initRot;
	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Returns this object's world position.
	/// </summary>
	public  Vector3 PesteBalon(){
		return transform.position;
	}
	
	// Update is called once per frame
	void Update () {

	}

}

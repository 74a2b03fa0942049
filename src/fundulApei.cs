using UnityEngine;

public class fundulApei : MonoBehaviour {
    private Quaternion initRot;
	
	void Start () {
        // initRot is set here but never read.
        initRot = Quaternion.Euler(270, 180, 0);	
	}
	
	public  Vector3 fundulApeiPosition () {
		return transform.position;
	}
}

using UnityEngine;

public class Rocket : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Force scales with frame time, so upward push stays steady per second.
		rigidbody.AddForce(Vector3.up*Time.deltaTime*500);
	}
}

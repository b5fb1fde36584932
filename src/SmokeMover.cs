using UnityEngine;

public class SmokeMover : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves left one unit per second.
		transform.position += Vector3.left*Time.deltaTime*1;
	}
}

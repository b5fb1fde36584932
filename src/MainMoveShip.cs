using UnityEngine;

public class MainMoveShip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Drifts left at 3 units per second, framerate independent.
		transform.position -= Vector3.right * Time.deltaTime * 3;
	}
}

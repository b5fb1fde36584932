/*
 * Flies an enemy left at a random speed between minSpeed and maxSpeed. A rocket or enemy contact
 * turns on gravity so it falls. A rocket hit adds (100 - timeAlive) * difficulty, so a hit after
 * 20 seconds at difficulty 1 gives 80. Sinking below y = -10 adds 50 * difficulty and explodes it.
 */
using UnityEngine;

public class PlaneScript : MonoBehaviour {

	public float difficulty = 1;
	public float minSpeed = 10;
	public float maxSpeed = 20;
	float speed;
	public GameObject explosion;
	public GameObject waterExplosion;
	public GameHandler gameHandler;

	float timeAlive = 0;
	void OnCollisionStay(Collision other){
		if(other.gameObject.tag == "Rocket"){
			Instantiate(explosion,other.transform.position,other.transform.rotation);
			Destroy(other.gameObject);
			rigidbody.useGravity = true;
			gameHandler.score += (100-timeAlive)*difficulty;
		}
		if(other.gameObject.tag == "Enemy"){
			Instantiate(explosion,other.transform.position,other.transform.rotation);
			rigidbody.useGravity = true;
		}
	}
	void Start () {
		speed = Random.Range(minSpeed,maxSpeed);
		// Replaces any inspector value with the handler on the main camera.
		gameHandler = Camera.main.GetComponent<GameHandler>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(-Time.deltaTime*speed,0,0);
		timeAlive += Time.deltaTime;
		if(transform.position.y <= -10){//hit the ocean
			gameHandler.score += 50*difficulty;
			Instantiate(waterExplosion,transform.position, Quaternion.identity);
			Instantiate(explosion,transform.position, Quaternion.identity);
			Instantiate(explosion,transform.position+Vector3.left*4, Quaternion.identity);
			Instantiate(explosion,transform.position-Vector3.left*4, Quaternion.identity);
			Instantiate(explosion,transform.position+Vector3.up*2, Quaternion.identity);
			Destroy(gameObject);
		}
		// The gravity check stops downed planes from damaging the city.
		if(transform.position.x <= -200 && !rigidbody.useGravity){//destory achievable city
			Destroy(gameObject);
			gameHandler.damage += 15;
		}
	}
}

/*
 * Runs one round. While Fire1 is held, it launches a rocket below the pointer's x at most once per
 * second. It spawns one of two enemy prefabs at random intervals and shows rescue and city damage.
 * Enemy scripts raise score and damage through the public fields. Once damage reaches 100, play
 * input stops and the high score is saved in PlayerPrefs.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour {

	public GameObject rocket;
	public GameObject planeEnemy;
	public GameObject fighterEnemy;
	public GUIText scoreText;
	public GUIText damageText;
	float shootTimer = 1; 
	float spawnEnemyTimer = 1; 
	public float damage;//damage the city sustained
	public float score;//how many amount of saved people
	bool isGameOver;
	
	void Start () {
		AdmobAd.Instance().LoadInterstitialAd();
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter);
		AdmobAd.Instance().ShowBannerAd();
	}
	void OnGUI(){
		if(GUI.Button(new Rect(10,10,85,35),"RESTART")){
			Application.LoadLevel("Level");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!isGameOver){
			if(Input.GetButton("Fire1")){
				if(shootTimer <= 0){
					Vector3 v3 = Input.mousePosition; 
					// Depth from the camera for ScreenToWorldPoint; only the resulting x is used.
					v3.z = 83;
					Vector3 v3world = Camera.main.ScreenToWorldPoint( v3 );
					Debug.Log(v3world.x);
					Instantiate(rocket, new Vector3(v3world.x,-11,50), Quaternion.identity);
					shootTimer = 1;
				}
			}
			if(spawnEnemyTimer <= 0){
				spawnEnemyTimer = Random.Range(3f,7f);
				float enemyYPos = Random.Range(0f,20f);
				GameObject enemyObj = planeEnemy;
				// The integer range is 0 to 99, so 51 to 99 (49 of 100 values) picks the fighter.
				if(Random.Range(0,100)>50){
					enemyObj = fighterEnemy;
				}
				Instantiate(enemyObj,new Vector3(150,30-enemyYPos,50),Quaternion.identity);
			}
			shootTimer -= Time.deltaTime;
			spawnEnemyTimer -= Time.deltaTime;
			
			scoreText.text= "Rescue : "+score.ToString("0");
			damageText.text= "City Damage : "+damage.ToString("0")+"%";
		}
		
		if(damage>=100){
			isGameOver = true;
		}
		if(isGameOver){
			AdmobAd.Instance().LoadInterstitialAd();
			if(PlayerPrefs.GetInt("HighScore",0)<score){
				PlayerPrefs.SetInt("HighScore",int.Parse(score.ToString("0")));
			}
			damageText.text = "GAME OVER !";
			scoreText.text = " Rescue :"+score.ToString("0")+" - Highest Rescue : "+PlayerPrefs.GetInt("HighScore",0);
		}
	}
}

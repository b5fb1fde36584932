using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Any press, including a held one, loads the level.
		if(Input.GetButton("Fire1")){
			AdmobAd.Instance().LoadInterstitialAd();
			Application.LoadLevel("Level");
		}
	}
}

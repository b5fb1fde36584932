/*
 * xUnit tests drive the game through the stub engine. Each test builds a scene with Play.Menu or
 * Play.Level, sets the input, steps frames of 1/60 s and checks texts, positions, scene contents,
 * ad calls or saved prefs. Scene, input and prefs are static and shared, so a test resets what it
 * reads.
 */
using UnityEngine;
using Xunit;

public class Tests {
	/// <summary>
	/// Clears loadedLevelName once, before the frames, so a LoadLevel call in any frame can still
	/// be read afterwards; unlike Play.Main, it never rebuilds the level.
	/// </summary>
	static void Run(int frames, bool fire = false, float x = 0, float y = 0) {
		Input.fire1 = fire;
		Input.mousePosition = new Vector3(x, y, 0);
		Application.loadedLevelName = null;
		for (int i = 0; i < frames; i++)
			Engine.Step(1f / 60);
	}

	/// <summary>
	/// Copies a template that is not in the scene into it, at depth 50.
	/// </summary>
	static GameObject Spawn(GameObject prefab, float x, float y) => GameObject.Instantiate(prefab, new Vector3(x, y, 50), Quaternion.identity);

	[Fact]
	public void MenuPressLoadsTheLevelWithAds() {
		var ad = AdmobAd.Instance();
		ad.interstitialsLoaded = 0;
		ad.bannerShown = false;
		Play.Menu();
		Run(1, true);
		Assert.Equal("Level", Application.loadedLevelName);
		Play.Level();
		Run(1);
		Assert.Equal((2, true), (ad.interstitialsLoaded, ad.bannerShown));
	}

	[Fact]
	public void FireLaunchesARocketASecond() {
		Play.Level();
		Run(66, true, 640, 240);
		var rocket = Assert.Single(GameObject.scene.FindAll(o => o.tag == "Rocket")).transform;
		Assert.Equal("(48, -11, 50)", rocket.position.ToString());
		Run(78, true, 640, 240);
		Assert.Equal(2, GameObject.scene.FindAll(o => o.tag == "Rocket").Count);
		Assert.True(rocket.position.y > -5);
	}

	[Fact]
	public void EnemiesFlyInFromTheRight() {
		Play.Level();
		Run(66);
		// Index 0 is the handler, the only object Level adds, so index 1 is the first object
		// instantiated during the run.
		var p = GameObject.scene[1].transform.position;
		Assert.InRange(p.x, 145, 149.9f);
		Assert.InRange(p.y, 10, 30);
	}

	[Fact]
	public void HitAndSeaScore() {
		var handler = Play.Level();
		var plane = Spawn(handler.fighterEnemy, 0, 20);
		Run(60);
		Spawn(handler.rocket, plane.transform.position.x, 20);
		Run(180);
		Assert.Equal("Rescue : 298", handler.scoreText.text);
	}

	[Fact]
	public void PlanesPastTheCityEndTheGame() {
		var handler = Play.Level();
		PlayerPrefs.SetInt("HighScore", 1000);
		handler.score = 500;
		Spawn(handler.planeEnemy, -199, 0);
		Spawn(handler.planeEnemy, -199, 25).GetComponent<Rigidbody>().useGravity = true;
		Run(30);
		Assert.Equal("City Damage : 15%", handler.damageText.text);
		handler.damage = 100;
		Run(1);
		Assert.Equal(("GAME OVER !", " Rescue :500 - Highest Rescue : 1000"), (handler.damageText.text, handler.scoreText.text));
		handler.score = 1500;
		Run(1);
		// Holds for later tests too, because PlayerPrefs stays in the static dictionary.
		Assert.Equal(1500, PlayerPrefs.GetInt("HighScore", 0));
	}

	[Fact]
	public void RestartReloadsTheLevel() {
		Play.Level();
		// The GUI stub flips y, so this press lands at GUI point (40, 30).
		Run(1, true, 40, 450);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void ShipAndSmokeDriftLeft() {
		// Taken before Menu clears the scene; the template itself was never in the scene.
		var smoke = Play.Level().planeEnemy.GetComponent<PlaneScript>().explosion;
		Play.Menu();
		var ship = GameObject.scene[1];
		smoke = Spawn(smoke, 0, 0);
		Run(60);
		// The last argument is the precision in decimal places.
		Assert.Equal(-3, ship.transform.position.x, 3);
		Assert.Equal(-1, smoke.transform.position.x, 3);
	}
}

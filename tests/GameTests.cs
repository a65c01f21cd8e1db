using System.IO;
using Chartboost;
using UnityEngine;
using Xunit;

// One class, so xunit runs these one at a time: the scripts keep static state.
public class GameTests {

	/// <summary>
	/// Main does not run under xunit, so the builder is set here; xunit makes a new instance for
	/// every test, so this reset comes before each one.
	/// </summary>
	public GameTests () {
		Engine.build = Program.Build;
		Engine.quit = false;
		PlayerPrefs.DeleteAll();
		destroyObjectsScore.myScore = 0;
		// Cleared so values left by an earlier test's tilting do not carry over.
		System.Array.Clear(movePlayer.avgAccel);
		Input.acceleration = new Vector3();
		Screen.sleepTimeout = -2;
	}

	static void Run (int frames) {
		for (int i = 0; i < frames; i++) Engine.Step();
	}

	static void Load (string scene) {
		Application.LoadLevel(scene);
		// One step is needed: LoadLevel only queues the scene, and that step's Settle builds it
		// and sends Start.
		Run(1);
	}

	static GameObject Named (string name) => Engine.objects.Find(o => o.name == name);
	static int Eggs () => Engine.objects.FindAll(o => o.GetComponent<Rigidbody2D>() != null).Count;

	// Places a spawned prefab (0 egg, 1 rotten egg, 2 heart) on an object and runs a frame.
	static void Drop (int kind, GameObject on) {
		var egg = (GameObject)GameObject.Instantiate(Named("spawner").GetComponent<spawnEggs>().spawnedEgg[kind]);
		// The copy gets Start at the next step and falls 4 × 0.02 = 0.08 before that step's
		// overlap check, e.g. from the nest's y of -4 to -4.08, well under the half-height sum of
		// 0.5, so it enters the target's trigger at once.
		egg.transform.position = on.transform.position;
		Run(1);
	}

	[Fact]
	public void TitleShowsHighScore () {
		Load("titleScreen");
		Assert.Equal("0", Named("highScore").GetComponent<TextMesh>().text);
		PlayerPrefs.SetInt("highscore", 7);
		Load("titleScreen");
		Assert.Equal("7", Named("highScore").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void PlayButtonStartsGame () {
		Load("titleScreen");
		Engine.Send(Named("playButton"), "OnMouseDown");
		Run(1);
		Assert.Equal("mainScreen", Engine.scene);
	}

	[Fact]
	public void BackOnTitleQuits () {
		Load("titleScreen");
		Input.escape = true;
		Run(1);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CachedAdShownOnNextVisit () {
		Load("titleScreen");
		// Visiting the title screen caches an interstitial under a null location; the next visit
		// shows it, printing the line read from the redirected console.
		Assert.True(CBBinding.hasCachedInterstitial(null));
		var printed = new StringWriter();
		System.Console.SetOut(printed);
		Load("titleScreen");
		Assert.Contains("interstitial ad shown", printed.ToString());
		Assert.True(CBBinding.hasCachedInterstitial(null));
	}

	[Fact]
	public void EggsSpawnFasterAsScoreRises () {
		Load("mainScreen");
		Run(89);
		// Counting Load's step, 90 steps pass without an egg, and the 91st spawns the first.
		Assert.Equal(0, Eggs());
		Run(1);
		Assert.Equal(1, Eggs());
		GameObject egg = Engine.objects.Find(o => o.GetComponent<Rigidbody2D>() != null);
		Assert.Equal(Named("spawner").transform.position.x, egg.transform.position.x);
		Assert.InRange(egg.transform.position.x, -2.8f, 2.5f);
		destroyObjectsScore.myScore = 200;
		Run(45);	// the wait set at a score of 0: 9 ticks
		Assert.Equal(2, Eggs());
		Run(15);	// above 150: 3 ticks
		Assert.Equal(3, Eggs());
	}

	[Fact]
	public void TiltMovesNestWithinLane () {
		Load("mainScreen");
		GameObject nest = Named("nest");
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Run(1);
		Assert.Equal(0.15, nest.transform.position.x, 3);
		Run(1);
		Assert.Equal(0.42, nest.transform.position.x, 3);
		Input.acceleration = new Vector3(1, 0, 0);
		Run(10);
		Assert.Equal(movePlayer.maxX, nest.transform.position.x);
		Input.acceleration = new Vector3(-1, 0, 0);
		Run(20);
		Assert.Equal(movePlayer.minX, nest.transform.position.x);
	}

	[Fact]
	public void CatchingScoresAndCostsLives () {
		Load("mainScreen");
		GameObject nest = Named("nest"), ground = Named("ground");
		Drop(0, nest);
		Assert.Equal(1, destroyObjectsScore.myScore);
		Assert.Equal(-3.98, nest.transform.position.y, 3);
		Assert.Equal(-6.98, ground.transform.position.y, 3);
		ground.transform.position.y = -6;
		Drop(0, nest);
		Assert.Equal(-3.98, nest.transform.position.y, 3);
		Drop(1, nest);
		Assert.Equal(2, destroyObjectsScore.lives);
		Drop(2, nest);
		Drop(2, nest);
		Assert.Equal(3, destroyObjectsScore.lives);
		Assert.Equal(12, destroyObjectsScore.myScore);
		Assert.Equal(0, Eggs());
		destroyObjectsScore.lives = 0;
		Drop(1, nest);
		Assert.Equal("titleScreen", Engine.scene);
		Assert.Equal(0, destroyObjectsScore.myScore);
		Assert.Equal("12", Named("highScore").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void MissingCostsLivesThenEndsGame () {
		Load("mainScreen");
		GameObject floor = Named("floor");
		Drop(1, floor);
		Assert.Equal(0, Eggs());
		Assert.Equal(3, destroyObjectsScore.lives);
		Drop(0, floor);
		Assert.Equal(2, destroyObjectsScore.lives);
		destroyObjectsScore.myScore = 4;
		destroyObjectsScore.lives = 0;
		Drop(0, floor);
		Assert.Equal("titleScreen", Engine.scene);
		Assert.Equal(0, destroyObjectsScore.myScore);
		Assert.Equal("4", Named("highScore").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void HeartIconsFollowLives () {
		Load("mainScreen");
		for (int left = 0; left <= 3; left++) {
			destroyObjectsScore.lives = left;
			Run(1);
			// Heart i is shown only while i ≤ lives; with 2 lives, heart1 and heart2 are shown and
			// heart3 is hidden, each checked one step after lives is set.
			for (int i = 1; i <= 3; i++) Assert.Equal(i <= left, GameObject.FindGameObjectWithTag("life" + i).renderer.enabled);
		}
	}

	[Fact]
	public void ScoreTextFollowsScore () {
		Load("mainScreen");
		destroyObjectsScore.myScore = 12;
		Run(1);
		Assert.Equal("12", Named("score").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void EatAnimationOncePerCollider () {
		Load("mainScreen");
		GameObject nest = Named("nest");
		// The stone has a Collider2D but no Rigidbody2D and no scripts, so it does not fall;
		// moving it off and back makes the engine send OnTriggerEnter2D on both entries, so the
		// single trigger comes from the nest's own scripts.
		var stone = new GameObject("stone", typeof(Collider2D));
		stone.transform.position = nest.transform.position;
		Run(1);
		stone.transform.position = new Vector3();
		Run(1);
		stone.transform.position = nest.transform.position;
		Run(1);
		Assert.Single(nest.GetComponent<Animator>().triggers);
		Drop(0, nest);
		Assert.Equal(new[] { "eatEgg", "eatEgg" }, nest.GetComponent<Animator>().triggers);
	}

	[Fact]
	public void PlayKeepsScreenAwakeAndBackReturnsToTitle () {
		Load("mainScreen");
		// The constructor sets -2 first, so this value comes from starting the main scene.
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Input.escape = true;
		Run(1);
		Assert.Equal("titleScreen", Engine.scene);
	}
}

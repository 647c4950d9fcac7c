// The start: does the engine's part for one level scene. It lays the scene out in code, as the scene file
// would, then plays frames on the engine stand-in and prints what the scene shows.
using UnityEngine;

public class LevelScene {
	public GameObject hero, start, levelManagerGO, spikes, enemy, enemyStart;
	public LevelManager levelManager;
	public GoogleMobileAdsDemoHandler ads;

	public LevelScene(){
		start = new GameObject("StartingPosition");
		start.transform.position = new Vector3(0, 16);
		hero = new GameObject("Hero") { tag = "Player" };
		// The hero starts where respawns put it back, so the first life and every later one begin
		// at the same point.
		hero.transform.position = start.transform.position;
		hero.AddComponent<PlayerManager>();
		hero.AddComponent<InputState>();
		hero.AddComponent<CollisionState>();
		hero.AddComponent<Walk>();
		hero.AddComponent<Jump>();
		hero.AddComponent<WallSlide>();
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<CircleCollider2D>().radius = 12;
		hero.AddComponent<SpriteRenderer>();
		hero.AddComponent<Animator>();

		GameObject floor = new GameObject("Floor") { layer = LayerMask.NameToLayer("Solid") };
		floor.AddComponent<BoxCollider2D>().size = new Vector2(2000, 8);

		levelManagerGO = new GameObject("LevelManager");
		levelManager = levelManagerGO.AddComponent<LevelManager>();
		levelManager.startingPosition = start;
		levelManager.playerGO = hero;
		levelManager.deathParticle = new GameObject("DeathParticle");
		levelManager.googleAdsGO = new GameObject("GoogleAds");
		ads = levelManager.googleAdsGO.AddComponent<GoogleMobileAdsDemoHandler>();
		ads.adUnitId = "interstitial-level";

		enemyStart = new GameObject("EnemyStart");
		enemyStart.transform.position = new Vector3(400, 16);
		enemy = new GameObject("Enemy");
		enemy.transform.position = enemyStart.transform.position;
		LookForward look = enemy.AddComponent<LookForward>();
		// Sight runs from the enemy's own transform to a separate, unparented point 20 units ahead
		// at (420, 16), which stays there when the enemy moves or turns.
		look.sightStart = enemy.transform;
		look.sightEnd = new GameObject("SightEnd").transform;
		look.sightEnd.position = new Vector3(420, 16);
		GameObject moveEnemies = new GameObject("MoveEnemies");
		MoveEnemiesOnDeath mover = moveEnemies.AddComponent<MoveEnemiesOnDeath>();
		// These two arrays keep the same length and order: one starting point per enemy.
		mover.enemies = new GameObject[] { enemy };
		mover.enemiesStartingPosition = new GameObject[] { enemyStart };

		spikes = new GameObject("Spikes") { tag = "Spikes" };
		spikes.transform.position = new Vector3(600, 16);
		// The animator is off until a touch, and the spikes' animation plays before the death is
		// counted.
		spikes.AddComponent<Animator>().enabled = false;
		EnemyManager2 hazard = spikes.AddComponent<EnemyManager2>();
		hazard.levelManagerGO = levelManagerGO;
		hazard.moveEnemiesGO = moveEnemies;
	}

	static void Main(){
		LevelScene scene = new LevelScene();
		Engine.Frame();
		// A touch held for exactly one frame makes a tap. Clearing it keeps later frames from
		// jumping again.
		Input.touchCount = 1;
		Engine.Frame();
		Input.touchCount = 0;
		Rigidbody2D body = scene.hero.GetComponent<Rigidbody2D>();
		Debug.Log("A tap: the hero jumps, velocity (" + body.velocity.x + ", " + body.velocity.y + ")");
		// Eight hits: the fifth death requests the interstitial, and the eighth shows it and
		// restarts the count at 0.
		for(int i = 1; i <= 8; i++){
			// The hero is put on the spikes first, so the death takes place where the contact is.
			scene.hero.transform.position = scene.spikes.transform.position;
			scene.spikes.SendMessage("OnTriggerEnter2D", scene.hero.GetComponent<Collider2D>());
			// Sixty frames cover the spikes' animation and the respawn, which the tests time at 30
			// frames each.
			Engine.Frame(60);
			Vector3 at = scene.hero.transform.position;
			string ad = scene.ads.interstitial == null ? "none requested" : scene.ads.interstitial.IsLoaded() ? "loaded" : scene.ads.interstitial.Shown ? "shown" : "not loaded";
			Debug.Log("Spikes hit " + i + ": deaths " + scene.levelManager.deaths + ", hero at (" + at.x + ", " + at.y + "), "
				+ (scene.hero.GetComponent<Renderer>().enabled ? "shown" : "hidden") + ", facing " + scene.hero.GetComponent<InputState>().direction + ", interstitial " + ad);
		}
	}
}

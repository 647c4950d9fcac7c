using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene, input, time and PlayerPrefs are global: one test at a time, each from an empty run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	readonly LevelScene scene;

	public JobTests(){
		// The scene is built only after the reset, since each new GameObject registers itself with
		// the engine on construction.
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		scene = new LevelScene();
	}

	/// <summary>
	/// This skips physics, so the target need not overlap. The collider passed is null when `by`
	/// has none, so the tests add one first.
	/// </summary>
	void Touch(GameObject target, GameObject by) => target.SendMessage("OnTriggerEnter2D", by.GetComponent<Collider2D>());

	/// <summary>
	/// The key is held for exactly one frame, then released.
	/// </summary>
	void Press(KeyCode key){
		Input.SetKey(key, true);
		Engine.Frame();
		Input.SetKey(key, false);
	}

	GameObject Hazard<T>(string tag) where T : MonoBehaviour, new() {
		GameObject hazard = new GameObject("Hazard") { tag = tag };
		hazard.AddComponent<T>();
		hazard.AddComponent<BoxCollider2D>();
		hazard.AddComponent<Animator>();
		return hazard;
	}

	void Solid(float x, float y){
		GameObject wall = new GameObject("Wall") { layer = LayerMask.NameToLayer("Solid") };
		wall.transform.position = new Vector3(x, y);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(8, 8);
	}

	// The contact kills at once; half a second later the hero is back at the start as it was.
	void AssertKillsAndRespawns(Action kill){
		Rigidbody2D body = scene.hero.GetComponent<Rigidbody2D>();
		// Rotation is frozen beforehand to show that death adds the position freezes to the
		// existing constraints and respawn restores them, rather than overwriting them.
		body.constraints = RigidbodyConstraints2D.FreezeRotation;
		// The hero is moved off the start and faces left, so the respawn visibly resets both.
		scene.hero.transform.position = new Vector3(300, 40);
		scene.hero.GetComponent<InputState>().direction = Directions.Left;
		kill();
		Assert.Equal(new Vector3(300, 40), GameObject.Find("DeathParticle(Clone)").transform.position);
		Assert.False(scene.hero.GetComponent<Renderer>().enabled);
		Assert.False(scene.hero.GetComponent<CircleCollider2D>().enabled);
		Assert.Equal(RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY, body.constraints);
		Engine.Frame(20);
		Assert.Equal(new Vector3(300, 40), scene.hero.transform.position);
		Engine.Frame(10);
		Assert.Equal(scene.start.transform.position, scene.hero.transform.position);
		Assert.True(scene.hero.GetComponent<Renderer>().enabled);
		Assert.True(scene.hero.GetComponent<CircleCollider2D>().enabled);
		Assert.Equal(RigidbodyConstraints2D.FreezeRotation, body.constraints);
		Assert.Equal(Directions.Right, scene.hero.GetComponent<InputState>().direction);
	}

	[Fact]
	public void HazardKillsOnlyThePlayerAndRespawnsItAtTheStart(){
		GameObject hazard = Hazard<EnemyManager>("Untagged");
		hazard.GetComponent<EnemyManager>().levelManagerGO = scene.levelManagerGO;
		// This gives the enemy a collider so its touch carries one. The touch still must not kill,
		// because only the Player counts.
		scene.enemy.AddComponent<BoxCollider2D>();
		Engine.Frame();
		Touch(hazard, scene.enemy);
		Assert.Equal(0, scene.levelManager.deaths);
		AssertKillsAndRespawns(() => Touch(hazard, scene.hero));
		Assert.Equal(1, scene.levelManager.deaths);
	}

	[Theory]
	[InlineData("Spikes")]
	[InlineData("Untagged")]
	public void EnemyManager3RespawnsSpikesOrNot(string tag){
		GameObject hazard = Hazard<EnemyManager3>(tag);
		hazard.GetComponent<EnemyManager3>().levelManagerGO = scene.levelManagerGO;
		Engine.Frame();
		AssertKillsAndRespawns(() => Touch(hazard, scene.hero));
	}

	[Fact]
	public void TutorialHazardRespawnsWithoutAdCount(){
		LevelManagerTut tutorial = new GameObject("LevelManagerTut").AddComponent<LevelManagerTut>();
		tutorial.startingPosition = scene.start;
		tutorial.playerGO = scene.hero;
		tutorial.deathParticle = scene.levelManager.deathParticle;
		GameObject hazard = Hazard<EnemyManagerTut>("Untagged");
		hazard.GetComponent<EnemyManagerTut>().levelManagerTutGO = tutorial.gameObject;
		Engine.Frame();
		AssertKillsAndRespawns(() => Touch(hazard, scene.hero));
		Assert.Equal(0, scene.levelManager.deaths);
	}

	[Fact]
	public void FifthDeathLoadsInterstitialAndEighthShowsIt(){
		Engine.Frame();
		for(int i = 1; i <= 4; i++)
			scene.levelManager.RespawnPlayer();
		Assert.Null(scene.ads.interstitial);
		scene.levelManager.RespawnPlayer();
		Assert.True(scene.ads.interstitial.IsLoaded());
		scene.levelManager.RespawnPlayer();
		scene.levelManager.RespawnPlayer();
		Assert.False(scene.ads.interstitial.Shown);
		scene.levelManager.RespawnPlayer();
		Assert.True(scene.ads.interstitial.Shown);
		Assert.False(scene.ads.interstitial.IsLoaded());
		Assert.Equal(0, scene.levelManager.deaths);
	}

	[Fact]
	public void EighthDeathWithoutLoadedAdShowsNothingAndRestartsCount(){
		scene.ads.adUnitId = "";
		Engine.Frame();
		for(int i = 1; i <= 8; i++)
			scene.levelManager.RespawnPlayer();
		// Nothing loaded means nothing is shown, yet the eighth death still restarts the count.
		Assert.False(scene.ads.interstitial.Shown);
		Assert.Equal(0, scene.levelManager.deaths);
	}

	[Fact]
	public void SpikesAnimateThenRespawnHeroAndPutEnemiesBack(){
		Engine.Frame();
		// The enemy is moved away, so putting it back is observable.
		scene.enemy.transform.position = new Vector3(900, 16);
		Animator animator = scene.spikes.GetComponent<Animator>();
		Touch(scene.spikes, scene.hero);
		Assert.True(animator.enabled);
		Assert.True(scene.hero.GetComponent<Renderer>().enabled);
		// The death waits for the spikes' animation: 30 frames later the animator is off and the
		// hero is hidden and counted dead.
		Engine.Frame(30);
		Assert.False(animator.enabled);
		Assert.False(scene.hero.GetComponent<Renderer>().enabled);
		Assert.Equal(1, scene.levelManager.deaths);
		Assert.Equal(scene.enemyStart.transform.position, scene.enemy.transform.position);
	}

	[Fact]
	public void HazardNotSpikesWithoutEnemiesToMoveRespawnsAtOnce(){
		// A hazard that is not Spikes and has no enemies to move kills at the touch itself.
		scene.spikes.tag = "Untagged";
		scene.spikes.GetComponent<EnemyManager2>().moveEnemiesGO = null;
		Engine.Frame();
		Touch(scene.spikes, scene.hero);
		Assert.Equal(1, scene.levelManager.deaths);
		Assert.False(scene.hero.GetComponent<Renderer>().enabled);
	}

	[Theory]
	[InlineData("Untagged", true)]
	[InlineData("Spikes", false)]
	public void HazardPutsGemsAndBlocksBackUnlessSpikes(string tag, bool putBack){
		GemManager gems = new GameObject("GemManager").AddComponent<GemManager>();
		gems.gems = new[] { new GameObject("Gem0"), new GameObject("Gem1") };
		gems.block = new[] { new GameObject("Block0"), new GameObject("Block1") };
		gems.blockPos = new[] { new GameObject("BlockPos0"), new GameObject("BlockPos1") };
		gems.blockMovedPos = new[] { new GameObject("BlockMoved0"), new GameObject("BlockMoved1") };
		gems.blockMovedPos[1].transform.position = new Vector3(50, 60);
		GameObject hazard = Hazard<EnemyManager3Blocks>(tag);
		hazard.GetComponent<EnemyManager3Blocks>().levelManagerGO = scene.levelManagerGO;
		hazard.GetComponent<EnemyManager3Blocks>().gemManagerGO = gems.gameObject;
		Engine.Frame();
		// Block 1 goes to its moved position (50, 60). Its home, BlockPos1, is at (0, 0).
		gems.MoveBlock(1);
		Assert.Equal(new Vector3(50, 60), gems.block[1].transform.position);
		gems.gems[1].SetActive(false);
		Touch(hazard, scene.hero);
		Assert.Equal(putBack, gems.gems[1].activeSelf);
		Assert.Equal(putBack ? new Vector3(0, 0) : new Vector3(50, 60), gems.block[1].transform.position);
		Assert.Equal(1, scene.levelManager.deaths);
	}

	[Fact]
	public void ThirdProjectileHidesTargetAndResetsHits(){
		KillWithBullets target = new GameObject("Target").AddComponent<KillWithBullets>();
		Engine.Frame();
		// The hero is not a projectile, so timesHit stays at its starting 3.
		Touch(target.gameObject, scene.hero);
		Assert.Equal(3, target.timesHit);
		for(int i = 1; i <= 3; i++){
			Assert.True(target.gameObject.activeSelf);
			GameObject bullet = new GameObject("Bullet") { tag = "Projectile" };
			Touch(target.gameObject, bullet.AddComponent<BoxCollider2D>().gameObject);
			Assert.Null(GameObject.Find("Bullet"));
			// Each bullet is destroyed on contact, and the hits run 3, 2, 1. The third hit hides
			// the target and sets the count back to 3.
			Assert.Equal(i == 3 ? 3 : 3 - i, target.timesHit);
		}
		Assert.False(target.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(true, true, -1)]
	[InlineData(true, false, 1)]
	[InlineData(false, false, -1)]
	public void EnemyTurnsAtWallOrLedge(bool needsCollision, bool wallAhead, float scale){
		scene.enemy.GetComponent<LookForward>().needsCollision = needsCollision;
		if(wallAhead)
			Solid(420, 16);
		Engine.Frame();
		Assert.Equal(scale, scene.enemy.transform.localScale.x);
	}

	LevelSelectScript LevelSelect(){
		LevelSelectScript select = new GameObject("LevelSelect").AddComponent<LevelSelectScript>();
		select.worldButtons = new Button[3];
		select.levelsParent = new GameObject[3];
		// There are three worlds, each a hidden panel holding LockedLevel2 to LockedLevel5.
		for(int world = 0; world < 3; world++){
			select.worldButtons[world] = new GameObject("World" + world).AddComponent<Button>();
			select.levelsParent[world] = new GameObject("Levels" + world);
			select.levelsParent[world].SetActive(false);
			for(int level = 2; level <= 5; level++)
				new GameObject("LockedLevel" + level).transform.SetParent(select.levelsParent[world].transform);
		}
		select.firstWorld = select.levelsParent[0].transform;
		select.secondWorld = select.levelsParent[1].transform;
		select.thirdWorld = select.levelsParent[2].transform;
		Engine.Frame();
		return select;
	}

	[Fact]
	public void WorldPanelUncoversOnlyItsOwnUnlockedLevels(){
		// Keys are "level<world number>:<level>". In world index 1, a value of 1 hides that
		// level's lock, while 0 or no key keeps it. The "level1:" key belongs to the first world.
		PlayerPrefs.SetInt("level1:2", 1);
		PlayerPrefs.SetInt("level2:3", 1);
		PlayerPrefs.SetInt("level2:4", 0);
		LevelSelectScript select = LevelSelect();
		Assert.Equal(3, select.AllWorlds.Count);
		select.buttonSelected(1);
		Assert.True(select.levelsParent[1].activeSelf);
		Assert.All(select.worldButtons, b => Assert.False(b.gameObject.activeSelf));
		Transform panel = select.secondWorld;
		Assert.True(panel.FindChild("LockedLevel2").gameObject.activeSelf);
		Assert.False(panel.FindChild("LockedLevel3").gameObject.activeSelf);
		Assert.True(panel.FindChild("LockedLevel4").gameObject.activeSelf);
		Assert.True(panel.FindChild("LockedLevel5").gameObject.activeSelf);
	}

	[Fact]
	public void EscapeBacksOutToWorldsThenMainMenuAndLevelsLoadByName(){
		LevelSelectScript select = LevelSelect();
		select.buttonSelected(0);
		// The first Escape closes the open panel and brings back the world buttons. Only the
		// second one leaves for MainMenu.
		Press(KeyCode.Escape);
		Assert.False(select.levelsParent[0].activeSelf);
		Assert.All(select.worldButtons, b => Assert.True(b.gameObject.activeSelf));
		Assert.Null(SceneManager.loadedScene);
		Press(KeyCode.Escape);
		Assert.Equal("MainMenu", SceneManager.loadedScene);
		select.Selectlevel("1-3");
		Assert.Equal("Level1-3", SceneManager.loadedScene);
	}

	[Fact]
	public void ProgressSavedIsLoadedOnTheNextRun(){
		var worlds = LevelSelectScript.Load();
		Assert.Equal(3, worlds.Count);
		// Worlds are indexed 0 to 2 and levels 0 to 14, and every level is saved as locked on the
		// first load.
		Assert.All(worlds, w => Assert.Equal(15, w.Levels.Count(l => !l.Unlocked)));
		Assert.Equal("false", PlayerPrefs.GetString("WORLD2LEVEL14unlocked"));
		worlds[1].Levels[4].Unlocked = true;
		worlds[2].Levels[0].Unlocked = true;
		LevelSelectScript.Save(worlds);
		// Reset clears the scene but not PlayerPrefs, which stands for a new run.
		Engine.Reset();
		// Load accepts only the text that Save writes, so a hand-written "True" leaves this level
		// locked.
		PlayerPrefs.SetString("WORLD2LEVEL0unlocked", "True");
		worlds = LevelSelectScript.Load();
		Assert.True(worlds[1].Levels[4].Unlocked);
		Assert.False(worlds[1].Levels[3].Unlocked);
		Assert.False(worlds[2].Levels[0].Unlocked);
	}

	[Fact]
	public void LockLevelCreatesMissingKeysAndKeepsSetOnes(){
		PlayerPrefs.SetInt("level1:3", 1);
		PlayerPrefs.SetInt("tutFinished", 1);
		new GameObject("LockLevel").AddComponent<LockLevel>();
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("level1:3"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutFinished"));
		// Missing keys level1:2 through level1:45 are created as 0. Level 1 and level 46 get none,
		// and keys already set keep their values.
		Assert.True(PlayerPrefs.HasKey("level1:2") && PlayerPrefs.HasKey("level1:45"));
		Assert.Equal(0, PlayerPrefs.GetInt("level1:45"));
		Assert.False(PlayerPrefs.HasKey("level1:1") || PlayerPrefs.HasKey("level1:46"));
	}

	// The tutorial's hero: the level's hero with WalkTut, its seven hints and goal, in place of Walk.
	WalkTut TutorialHero(){
		// Walk goes first, so only WalkTut moves the hero.
		UnityEngine.Object.Destroy(scene.hero.GetComponent<Walk>());
		WalkTut walk = scene.hero.AddComponent<WalkTut>();
		walk.UI = Enumerable.Range(0, 7).Select(i => new GameObject("Hint" + i)).ToArray();
		walk.nextLevelTutGO = new GameObject("Goal");
		NextLevelTut goal = walk.nextLevelTutGO.AddComponent<NextLevelTut>();
		walk.nextLevelTutGO.AddComponent<AudioSource>();
		goal.player = scene.hero;
		goal.finishAnimation = new GameObject("FinishAnimation");
		goal.finishAnimation.SetActive(false);
		return walk;
	}

	[Fact]
	public void GoalFinishesTutorialAndLoadsWorld1(){
		NextLevelTut goal = TutorialHero().nextLevelTutGO.GetComponent<NextLevelTut>();
		Engine.Frame();
		scene.hero.GetComponent<Rigidbody2D>().velocity = new Vector2(150, 30);
		Touch(goal.gameObject, scene.hero);
		Assert.True(goal.levelComplete);
		Assert.True(goal.GetComponent<AudioSource>().isPlaying);
		Assert.False(scene.hero.GetComponent<SpriteRenderer>().enabled);
		Assert.True(goal.finishAnimation.activeSelf);
		Assert.Equal(Vector2.zero, scene.hero.GetComponent<Rigidbody2D>().velocity);
		// The scene is not loaded at 40 frames, but by 45 the animation is off, the tutorial is
		// marked finished and World1 is loaded.
		Engine.Frame(40);
		Assert.Null(SceneManager.loadedScene);
		Engine.Frame(5);
		Assert.False(goal.finishAnimation.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("tutFinished"));
		Assert.Equal("World1", SceneManager.loadedScene);
	}

	[Fact]
	public void SkippingTutorialMarksItFinishedAndLoadsMainMenu(){
		TutorialHero().nextLevelTutGO.GetComponent<NextLevelTut>().SkipTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("tutFinished"));
		Assert.Equal("MainMenu", SceneManager.loadedScene);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(0.5f, 0.5f)]
	public void LevelStartUndoesOnlyAPause(float timeScale, float expected){
		// A pause (0) is reset to 1, while any other time scale is left alone.
		Time.timeScale = timeScale;
		Engine.Frame();
		Assert.Equal(expected, Time.timeScale);
	}

	[Theory]
	[InlineData(true, 16, 200)]
	[InlineData(false, 16, 200)]
	[InlineData(true, 100, -5)]
	public void SplashHeroJumpsOnlyWhileStanding(bool touch, float height, float velocityY){
		GameObject hero = new GameObject("SplashHero");
		hero.transform.position = new Vector3(0, height);
		hero.AddComponent<InputState>();
		hero.AddComponent<CollisionState>();
		hero.AddComponent<SplashScreenJump>();
		hero.AddComponent<Rigidbody2D>().velocity = new Vector2(40, -5);
		Engine.Frame();
		// The velocity is set again after the first frame, so only the input frame can change it.
		hero.GetComponent<Rigidbody2D>().velocity = new Vector2(40, -5);
		Input.touchCount = touch ? 1 : 0;
		Input.SetKey(KeyCode.Space, !touch);
		Engine.Frame();
		Assert.Equal(new Vector2(40, velocityY), hero.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void CheckpointStopsRunAndSlowsSlideUntilATap(){
		WalkTut walk = TutorialHero();
		GameObject hint = new GameObject("HandSwipe");
		hint.SetActive(false);
		// The checkpoint's tag is its number.
		TutorialCheckpoint checkpoint = new GameObject("Checkpoint") { tag = "1" }.AddComponent<TutorialCheckpoint>();
		checkpoint.bubble = scene.hero;
		checkpoint.handSwipe = hint;
		Engine.Frame();
		walk.StartGame();
		Touch(checkpoint.gameObject, scene.hero);
		Assert.True(hint.activeSelf);
		Assert.Equal(0, walk.speed);
		Assert.True(checkpoint.paused);
		// While paused, the run speed is 0 and the wall slide eases to -75 until a tap restores
		// speed 150.
		Assert.Equal(-75, scene.hero.GetComponent<WallSlide>().slideVelocity);
		Input.touchCount = 1;
		Engine.Frame();
		Assert.Equal(150, walk.speed);
		Assert.False(hint.activeSelf);
		Input.touchCount = 0;
		// On a wall the hint shows again, and the slide keeps to -75.
		Solid(16, 60);
		scene.hero.transform.position = new Vector3(0, 60);
		Engine.Frame();
		Assert.True(hint.activeSelf);
		Assert.Equal(-75, scene.hero.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Theory]
	[InlineData("3", false, -75)]
	[InlineData("4", true, -200)]
	public void LaterCheckpointsHideHintOrRestoreSlide(string tag, bool hintShown, float slideVelocity){
		TutorialHero();
		GameObject hint = new GameObject("HandSwipe");
		TutorialCheckpoint checkpoint = new GameObject("Checkpoint") { tag = tag }.AddComponent<TutorialCheckpoint>();
		checkpoint.bubble = scene.hero;
		checkpoint.handSwipe = hint;
		Engine.Frame();
		scene.hero.GetComponent<WallSlide>().slideVelocity = -75;
		Touch(checkpoint.gameObject, scene.hero);
		Assert.Equal(hintShown, hint.activeSelf);
		Assert.Equal(slideVelocity, scene.hero.GetComponent<WallSlide>().slideVelocity);
	}

	[Fact]
	public void TutorialRunStartsWithStartGameAndStopsAtTheGoal(){
		WalkTut walk = TutorialHero();
		Rigidbody2D body = scene.hero.GetComponent<Rigidbody2D>();
		InputState input = scene.hero.GetComponent<InputState>();
		Engine.Frame();
		// The hero does not run until StartGame.
		Assert.Equal(0, body.velocity.x);
		walk.StartGame();
		Assert.All(walk.UI, hint => Assert.False(hint.activeSelf));
		Engine.Frame();
		Assert.Equal(150, body.velocity.x);
		Assert.False(walk.UI[6].activeSelf);
		input.direction = Directions.Left;
		Engine.Frame();
		Assert.Equal(-150, body.velocity.x);
		// Hint 6 shows only while the hero faces left on the ground. In the air at height 100 it
		// hides.
		Assert.True(walk.UI[6].activeSelf);
		scene.hero.transform.position = new Vector3(0, 100);
		Engine.Frame();
		Assert.False(walk.UI[6].activeSelf);
		// A finished level stops the run.
		walk.nextLevelTutGO.GetComponent<NextLevelTut>().levelComplete = true;
		body.velocity = Vector2.zero;
		Engine.Frame();
		Assert.Equal(0, body.velocity.x);
	}

	[Fact]
	public void HeroRunsJumpsSlidesAndWallJumpsOnSolid(){
		CollisionState collision = scene.hero.GetComponent<CollisionState>();
		Rigidbody2D body = scene.hero.GetComponent<Rigidbody2D>();
		Engine.Frame();
		Assert.True(collision.standing);
		Assert.False(collision.onWall);
		// In this sequence the hero runs at 150 and a tap jumps to 200.
		Assert.Equal(150, body.velocity.x);
		Input.touchCount = 1;
		Engine.Frame();
		Assert.Equal(200, body.velocity.y);
		Input.touchCount = 0;
		Solid(30, 100);
		scene.hero.transform.position = new Vector3(16, 100);
		// The hero is held against the wall at x 30, so it slides at -200.
		Engine.Frame();
		Assert.False(collision.standing);
		Assert.True(collision.onWall);
		Assert.Equal(-200, body.velocity.y);
		Input.touchCount = 1;
		Engine.Frame();
		Input.touchCount = 0;
		// A tap on the wall flips the direction and jumps to 200. One frame later the hero leaves
		// the wall at (-150, 200).
		Assert.Equal(Directions.Left, scene.hero.GetComponent<InputState>().direction);
		Assert.Equal(200, body.velocity.y);
		Engine.Frame();
		Assert.False(collision.onWall);
		Assert.Equal(new Vector2(-150, 200), body.velocity);
	}

	[Theory]
	[InlineData(Condition.GreaterThan, true)]
	[InlineData(Condition.LessThan, false)]
	public void AxisReadsAsButtonPastOffValue(Condition condition, bool pressed){
		Input.SetAxis("Horizontal", 0.7f);
		// The axis reads as a button by comparing its value, 0.7, with offvalue 0.5 under the
		// given condition.
		InputAxisState axis = new InputAxisState { axisName = "Horizontal", offvalue = 0.5f, condition = condition };
		Assert.Equal(pressed, axis.value);
	}
}

/*
 * Builds the whole bike-runner scene in one pass and wires each script's fields to the objects it
 * uses. Templates for the explosion, shots and oil are registered by name first. Next come the GUI
 * plane with its camera and the MovingObjects group, which carries the game camera point, the
 * crash camera, the gunner and a trigger box. Then it builds the jukebox, the level builder with
 * its tile prefabs, the rider, the intro wall and start trigger, the menus and the background
 * platforms. Tile helpers share one pattern: Content makes a stretch of track, pieces are added to
 * it, and Prefab is applied to the root last.
 */
using UnityEngine;
using static Build;

// The bike runner: the rider, the gunner, the track builder with its tiles, the menus and the HUD.
public static class RunnerScene {

	static readonly Vector3 zero = Vector3.zero;

	public static void Load(){
		// Each template is registered under its own object name. The two shot templates go on
		// layer 12, the same layer the background platforms get.
		GameObject explosion = Art("Explosion", null, zero);
		explosion.AddComponent<Explosion>().sounds = new AudioSource[] { Sound("Boom1", explosion.transform), Sound("Boom2", explosion.transform) };
		Resources.Register("Explosion", explosion);
		GameObject laser = Box("laser", null, zero, new Vector3(0.3f, 0.3f, 2), "Bullet");
		LaserBullet bullet = laser.AddComponent<LaserBullet>();
		bullet.thisTransform = laser.transform;
		bullet.bulletSpeed = 100;
		laser.layer = 12;
		Resources.Register("laser", laser);
		GameObject oil = Box("OilSlick", null, zero, new Vector3(0.5f, 0.5f, 1.5f), "OilGun");
		OilSlick slick = oil.AddComponent<OilSlick>();
		slick.thisTransform = oil.transform;
		slick.bulletSpeed = 60;
		oil.layer = 12;
		Resources.Register("OilSlick", oil);
		// The OilPiece template is the same spill the oil tiles use, built without a parent at the
		// origin.
		Resources.Register("OilPiece", Spill(null, zero));

		// The HUD, texts and menus lie on a plane that the GUI camera looks down on.
		Camera guiCamera = Camera("GUICamera", null, new Vector3(0, 1030, 0), new Vector3(90, 0, 0), "Untagged");
		// The GUI camera sits 30 above this root and faces straight down, so GUI children laid out
		// in local x and z with y 0 face it.
		Transform gui = Obj("GUI", null, new Vector3(0, 1000, 0)).transform;
		Transform ammoDisplay = Obj("AmmoDisplay", gui, new Vector3(-16, 0, 14)).transform;
		Transform distanceDisplay = Obj("DistanceDisplay", gui, new Vector3(14, 0, 14)).transform;
		TextMesh bikerText = Text("BikerText", gui, new Vector3(0, 0, -3));
		// A zero scale keeps this text out of Driver.Show, which skips text meshes scaled 0.01 or
		// less.
		bikerText.transform.localScale = zero;
		TextMesh hintText = Text("HintText", gui, new Vector3(0, 0, -9));
		hintText.active = false;
		TextMesh pickupText = Text("PickupText", gui, new Vector3(-70, 0, 5));
		pickupText.active = false;
		GameObject endScreen = Obj("EndScreen", gui, zero);
		TextMesh[] endTexts = new TextMesh[4];
		for(int i = 0; i < 4; i++) endTexts[i] = Text("EndText" + (i + 1), endScreen.transform, new Vector3(0, 0, 8 - 3 * i));
		// The end screen and its four texts, stacked at z 8, 5, 2 and -1, start disabled together.
		endScreen.SetActiveRecursively(false);

		GameObject movingObjects = Obj("MovingObjects", null, zero);
		MovingObjectsManager movingManager = movingObjects.AddComponent<MovingObjectsManager>();
		// This point is a child of MovingObjects, so it moves with that group, and it is tilted 12
		// degrees down.
		Transform gameCameraPosition = Point("GameCameraPosition", movingObjects.transform, new Vector3(-11, 8, -14));
		gameCameraPosition.localRotation = Quaternion.Euler(12, 0, 0);
		// Both the menu camera and the crash camera are tagged MainCamera, but the crash camera
		// starts inactive.
		Camera menuCamera = Camera("MenuCamera", null, new Vector3(-11, 3, -8), new Vector3(5, 0, 0), "MainCamera");
		SmoothLookAt lookAt = menuCamera.gameObject.AddComponent<SmoothLookAt>();
		GameObject crashCamera = Camera("CrashCamera", movingObjects.transform, new Vector3(-30, 8, 10), new Vector3(20, 90, 0), "MainCamera").gameObject;
		crashCamera.active = false;
		GameObject parentless = Obj("Parentless", null, zero, "Parentless");
		// A 60-wide trigger box sits 40 behind the rider's start and moves with the group.
		GameObject binMan = Obj("BinMan", movingObjects.transform, new Vector3(-11, 1, -40));
		binMan.AddComponent<BoxCollider>().size = new Vector3(60, 20, 2);
		binMan.collider.isTrigger = true;
		binMan.AddComponent<BinMan>();

		JukeBox jukeBox = Obj("JukeBox", null, zero).AddComponent<JukeBox>();
		jukeBox.music = new AudioSource[] { Sound("Track1", jukeBox.transform, "Neon Highway"), Sound("Track2", jukeBox.transform, "Burnout"), Sound("Track3", jukeBox.transform, "Last Lap") };
		jukeBox.songInfo = new string[] { "Neon Highway - The Spokes", "Burnout - Gearbox", "Last Lap - Chainline" };
		jukeBox.trackLength = new int[] { 95, 120, 80 };
		// songInfo and trackLength line up with music by index. Each length is copied onto its
		// source, so Track2 gets 120.
		for(int i = 0; i < jukeBox.music.Length; i++) jukeBox.music[i].length = jukeBox.trackLength[i];
		jukeBox.displayText = Text("NowPlaying", gui, new Vector3(0, 0, -15));

		GameObject portal = Obj("GameJoltLeaderboards", null, zero);
		portal.AddComponent<GameJoltLeaderboards>();
		GameObject testGameObject = Obj("TestGame", null, zero);
		TestGame testGame = testGameObject.AddComponent<TestGame>();
		testGame.guitext = testGameObject.AddComponent<GUIText>();

		// The builder and its tiles.
		LevelBuilder builder = Obj("Builder", null, new Vector3(-11, 0, 320), "Builder").AddComponent<LevelBuilder>();
		builder.levelContainer = Obj("Level", null, zero).transform;
		// No builder prefabs or special tile sets are given; these arrays are empty, not null.
		builder.builderPrefabs = new GameObject[0];
		builder.specialTileSets = new GameObject[0];
		builder.blankTile = Tile("BlankTile");
		builder.pickupTiles = new GameObject[] { PickupTile() };
		builder.laserTiles = new GameObject[] { LaserGateTile(), LaserWallTile() };
		builder.bikeTiles = new GameObject[] { BikeTile() };
		builder.doorTiles = new GameObject[] { DoorTile() };
		// The two rotator variants differ in speed (90 or 180) and in setPosition, which also
		// moves the sphere 3 back.
		builder.rotatorTiles = new GameObject[] { RotatorTile("RotatorTile", 90, false), RotatorTile("FastRotatorTile", 180, true) };
		// The argument is the panel count, so these tiles carry one, two and three panels.
		builder.electricTiles = new GameObject[] { ElectricTile(1), ElectricTile(2), ElectricTile(3) };
		builder.barrellTiles = new GameObject[] { BarrelTile() };
		// The oil tiles carry one, two and three spills; only the last two add a barrel.
		builder.oilTiles = new GameObject[] { OilTile(1, false), OilTile(2, true), OilTile(3, true) };
		// Lane tiles take x -4, 0 or 4 for the open lane. Step 0 makes a straight piece, the In
		// pieces use step -1 and the Out pieces use step 1.
		builder.narrowTracks = new GameObject[] { LaneTile("LeftLane", -4, 0), LaneTile("MiddleLane", 0, 0), LaneTile("RightLane", 4, 0) };
		builder.leftIn = LaneTile("LeftIn", -4, -1);
		builder.leftOut = LaneTile("LeftOut", -4, 1);
		builder.middleIn = LaneTile("MiddleIn", 0, -1);
		builder.middleOut = LaneTile("MiddleOut", 0, 1);
		builder.rightIn = LaneTile("RightIn", 4, -1);
		builder.rightOut = LaneTile("RightOut", 4, 1);

		// This shot box becomes the rider's riderShot through Prefab further down.
		GameObject shot = Box("LightningShot", null, new Vector3(0, 1, 0), new Vector3(3, 2, 3), "LightningGun");
		shot.AddComponent<RiderShot>();

		// The rider.
		GameObject rider = Obj("Player", null, new Vector3(-11, 1, 0), "Player");
		CapsuleCollider capsule = rider.AddComponent<CapsuleCollider>();
		capsule.radius = 1;
		Rigidbody body = rider.AddComponent<Rigidbody>();
		body.isKinematic = true;
		// The rider has a kinematic body with rotation and height frozen, and the capsule of
		// radius 1 is its collider.
		body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
		Player player = rider.AddComponent<Player>();
		GameObject bike = Art("Bike", rider.transform, zero);
		player.bikeTransform = bike.transform;
		player.bikeAnimator = bike.AddComponent<Animator>();
		player.frontWheel = Art("FrontWheel", bike.transform, new Vector3(0, -0.5f, 1)).transform;
		// The wheels sit 0.5 below the bike, one unit ahead and one behind, and each gets its own
		// WheelTurn.
		player.rearWheel = Art("RearWheel", bike.transform, new Vector3(0, -0.5f, -1)).transform;
		player.frontWheel.gameObject.AddComponent<WheelTurn>();
		player.rearWheel.gameObject.AddComponent<WheelTurn>();
		player.shield = Art("Shield", rider.transform, zero);
		player.shield.AddComponent<Shield>();
		// The shield and fire start inactive; the sparks do not.
		player.shield.active = false;
		player.sparksParticle = Art("Sparks", rider.transform, zero);
		player.fire = Art("Fire", rider.transform, zero);
		player.fire.active = false;
		player.lightningSound = Sound("LightningSound", rider.transform);
		player.maxSpeed = 30;
		player.cameraSpeed = 30;
		player.turningSpeed = 90;
		player.maxturningAngle = 45;
		player.movingObjects = movingObjects.transform;
		// The distance text starts at 0m inside the distance display.
		player.distanceText = Text("Distance", distanceDisplay, zero, "0m");
		player.bikerDisplayText = bikerText;
		player.musicManager = jukeBox;
		player.endScreenText = endTexts;
		player.endScreen = endScreen;
		player.crashCamera = crashCamera;
		player.parentlessTransform = parentless.transform;
		player.hintText = hintText;
		// Prefab returns the shot object itself, so riderShot is the LightningShot built above.
		player.riderShot = Prefab(shot);
		player.pickupText = pickupText.gameObject;
		player.pickupTextMesh = pickupText;
		player.builderScript = builder;
		player.leaderboardManager = testGame;

		// The gunner rides along with the cameras.
		GameObject gunner = Obj("Gunner", movingObjects.transform, new Vector3(-11, 6, -10), "PlayerTwo");
		PlayerTwo playerTwo = gunner.AddComponent<PlayerTwo>();
		playerTwo.thisTransform = gunner.transform;
		playerTwo.shootPoint = Point("ShootPoint", gunner.transform, new Vector3(0, 0, 1));
		playerTwo.aimLine = gunner.AddComponent<LineRenderer>();
		playerTwo.playerTwo = Obj("GunnerModel", gunner.transform, zero);
		playerTwo.playerTwo.AddComponent<UnityEngine.Animation>();
		playerTwo.ammoTextHeader = Text("AmmoHeader", ammoDisplay, zero, "Laser");
		playerTwo.ammoTextDisplay = Text("Ammo", ammoDisplay, new Vector3(0, 0, -2));
		playerTwo.shootingsfx = Sound("LaserSound", gunner.transform);
		playerTwo.cursors = new Texture2D[5];
		// As i runs from 0 to 4, the cursors are named Crosshair100, 80, 60, 40 and 20, and
		// Crosshair100 is the current one.
		for(int i = 0; i < 5; i++) playerTwo.cursors[i] = new Texture2D(128, 128) { name = "Crosshair" + (100 - 20 * i) };
		playerTwo.currentCursor = playerTwo.cursors[0];

		// The intro: a laser wall across the track, and the run starts at the trigger.
		Transform wall = Obj("LaserWall", null, new Vector3(-11, 0, 20)).transform;
		Destructible[] wallPieces = new Destructible[3];
		for(int i = 0; i < 3; i++){
			// The pieces sit at local x -4, 0 and 4, which is world x -15, -11 and -7 at z 20.
			// Each Destructible names its own piece, and the array goes to the menu.
			GameObject piece = Box("LaserWall" + (i + 1), wall, new Vector3(-4 + 4 * i, 2, 0), new Vector3(3.5f, 4, 1));
			wallPieces[i] = piece.AddComponent<Destructible>();
			wallPieces[i].affectedObject = piece;
		}
		Art("StartTrack", null, new Vector3(-11, -0.5f, 160));
		GameObject startTrigger = Obj("StartTrigger", null, new Vector3(-11, 1, 260));
		// The trigger spans 40 in x, is 1.6 high and 2 deep, and lies across the track at z 260.
		startTrigger.AddComponent<BoxCollider>().size = new Vector3(40, 1.6f, 2);
		startTrigger.collider.isTrigger = true;
		StartTrigger trigger = startTrigger.AddComponent<StartTrigger>();
		// A standalone fan tile, switched on, is placed at x -6 and z 300.
		FanTile(new Vector3(-6, 0, 300));

		MainMenu menu = Obj("MainMenu", null, zero).AddComponent<MainMenu>();
		menu.playerScript = player;
		menu.playerTransform = rider.transform;
		menu.playerTwoScript = playerTwo;
		menu.startSound = Sound("StartSound", menu.transform);
		menu.laserWall = wallPieces;
		menu.followCameraDelay = 2;
		menu.cinematicCameraDelay = 3;
		menu.lookAtScript = lookAt;
		menu.menuCamera = menuCamera.transform;
		menu.movingObjectsTransform = movingObjects.transform;
		menu.gameCameraTransform = gameCameraPosition;
		menu.ammoDisplay = ammoDisplay;
		menu.distanceDisplay = distanceDisplay;
		menu.guiCamera = guiCamera;
		menu.builderScript = builder;
		menu.menuButtons = Obj("MenuButtons", gui, zero);
		string[] labels = { "Start Run", "Tutorial", "Stats", "Credits", "Restart" };
		string[] methods = { "StartRun", "TutorialMode", "ShowStats", "ShowCredits", "RestartGame" };
		// Labels and methods pair by index, and each button is named by its label and stacked at z
		// 8, 4, 0, -4 and -8. The driver command click Start Run therefore aims at the first
		// button.
		for(int i = 0; i < labels.Length; i++) Button(labels[i], menu.menuButtons.transform, new Vector3(0, 0, 8 - 4 * i), menu, methods[i]);
		// The buttons begin hidden, as do the stats and credits screens and every opening and
		// tutorial text.
		menu.menuButtons.active = false;
		menu.statsScreen = StatsScreen(gui, menu);
		menu.creditsScreen = Obj("CreditsScreen", gui, zero);
		Text("CreditsText", menu.creditsScreen.transform, new Vector3(0, 0, 6), "A two-player bike runner");
		Button("Credits Back", menu.creditsScreen.transform, new Vector3(0, 0, -12), menu, "HideCredits");
		menu.creditsScreen.active = false;
		string[] opening = { "Ride!", "Shoot everything!", "Don't crash!" };
		menu.openingText = new GameObject[opening.Length];
		for(int i = 0; i < opening.Length; i++){
			// All opening texts share one position at x 100, z -90 on the GUI plane; the tutorial
			// texts likewise share x 50, z -40.
			menu.openingText[i] = Text("OpeningText" + (i + 1), gui, new Vector3(100, 0, -90), opening[i]).gameObject;
			menu.openingText[i].active = false;
		}
		string[] tutorial = { "Player one steers with the arrow keys", "Space fires the lightning gun", "Player two aims and shoots with the mouse", "Shoot the obstacles before the rider hits them" };
		menu.tutorialText = new GameObject[tutorial.Length];
		for(int i = 0; i < tutorial.Length; i++){
			menu.tutorialText[i] = Text("TutorialText" + (i + 1), gui, new Vector3(50, 0, -40), tutorial[i]).gameObject;
			menu.tutorialText[i].active = false;
		}

		trigger.playerScript = player;
		trigger.playerTwoScript = playerTwo;
		trigger.builderScript = builder;
		trigger.menuController = menu;
		trigger.movingObjects = movingManager;
		// The trigger's gameCamera is the menu camera, and toremove is a scenery block 40 ahead of
		// the rider.
		trigger.gameCamera = menuCamera;
		trigger.toremove = Art("MenuScenery", null, new Vector3(-11, 6, 40));

		ResetManager reset = Obj("ResetManager", null, zero).AddComponent<ResetManager>();
		reset.movingObjects = movingManager;
		reset.startTriggerTransform = startTrigger.transform;

		PlatformManager platforms = Obj("Background", null, new Vector3(-40, -5, 0)).AddComponent<PlatformManager>();
		platforms.platformPieces = new Transform[10];
		for(int i = 0; i < 10; i++){
			// Ten platforms, each 4.6 deep at 4.44 spacing, overlap by 0.16 and run from z 2.2 to
			// 42.16 under the Background root at x -40, y -5.
			platforms.platformPieces[i] = Box("Platform" + (i + 1), platforms.transform, new Vector3(0, 0, 2.2f + 4.44f * i), new Vector3(6, 1, 4.6f)).transform;
			platforms.platformPieces[i].gameObject.layer = 12;
		}
		Obj("Ignore", null, zero).AddComponent<Ignore>();
	}

	/// <summary>
	/// A menu button is a 10 by 1 by 3 box tagged Button, named and labelled with its text. It
	/// hands the menu and a method name to BasicButton.
	/// </summary>
	static BasicButton Button(string label, Transform parent, Vector3 local, MainMenu menu, string method){
		GameObject button = Box(label, parent, local, new Vector3(10, 1, 3), "Button");
		button.AddComponent<TextMesh>().text = label;
		BasicButton basic = button.AddComponent<BasicButton>();
		basic.menuManager = menu;
		basic.methodToInvoke = method;
		return basic;
	}

	static GameObject StatsScreen(Transform gui, MainMenu menu){
		GameObject screen = Obj("StatsScreen", gui, zero);
		// Each key gets a label showing the key and a value text, in rows at z 12, 9, 6, 3, 0 and
		// -3. The value texts go to GetStats in the same order as the keys.
		string[] keys = { "TotalDistance", "DistanceTravelled", "FireDeaths", "BikesHit", "LasersHit", "DoorsHit" };
		GetStats stats = screen.AddComponent<GetStats>();
		stats.playerPrefsString = keys;
		stats.textMeshes = new TextMesh[keys.Length];
		for(int i = 0; i < keys.Length; i++){
			Text(keys[i] + "Label", screen.transform, new Vector3(-8, 0, 12 - 3 * i), keys[i]);
			stats.textMeshes[i] = Text(keys[i], screen.transform, new Vector3(6, 0, 12 - 3 * i));
		}
		GetScore scores = screen.AddComponent<GetScore>();
		// GetScore reads DistanceTravelled and TotalDistance into the BestScore and TotalScore
		// texts, in that order.
		scores.playerPrefs = new string[] { "DistanceTravelled", "TotalDistance" };
		scores.texts = new TextMesh[] { Text("BestScore", screen.transform, new Vector3(-6, 0, -7)), Text("TotalScore", screen.transform, new Vector3(6, 0, -7)) };
		GetWorldRecord record = Obj("WorldRecord", screen.transform, zero).AddComponent<GetWorldRecord>();
		// The leaderboard controller lives on the WorldRecord object itself.
		record.leaderboardController = record.gameObject.AddComponent<dreamloLeaderBoard>();
		record.displayText = Text("WorldRecordText", screen.transform, new Vector3(0, 0, -10));
		Button("Stats Back", screen.transform, new Vector3(0, 0, -14), menu, "HideStats");
		screen.active = false;
		return screen;
	}

	// A 12 long stretch of track whose EndPosition marks where the next one joins.
	static GameObject Tile(string name){
		return Prefab(Content(name));
	}

	/// <summary>
	/// Content builds the tile without calling Prefab, so callers can add pieces first and apply
	/// Prefab to the root last. The floor is centred at z 6 and the EndPosition is at z 12.
	/// </summary>
	static GameObject Content(string name){
		GameObject root = Obj(name, null, zero);
		Art("Floor", root.transform, new Vector3(0, -0.5f, 6));
		Obj("EndPosition", root.transform, new Vector3(0, 0, 12), "EndPosition");
		return root;
	}

	static GameObject PickupTile(){
		GameObject root = Content("PickupTile");
		Transform tile = root.transform;
		GameObject box = Box("AmmoBox", tile, new Vector3(0, 1, 6), new Vector3(2, 2, 2), "Untagged", true);
		AmmoBox ammo = box.AddComponent<AmmoBox>();
		ammo.boxTransform = box.transform;
		ammo.boxRenderer = box.GetComponent<Renderer>();
		// The ammo box is a 2-unit trigger floating 1 up in the middle of the tile, with four
		// content materials.
		ammo.contents = new Material[] { new Material("Reload"), new Material("Shield"), new Material("RiderReload"), new Material("OilGun") };
		return Prefab(root);
	}

	static GameObject Beam(string name, Transform parent, Vector3 local, float width){
		GameObject beam = Box(name, parent, local, new Vector3(width, 3, 0.5f), "Untagged", true);
		beam.AddComponent<Laser>();
		return beam;
	}

	static GameObject LaserGateTile(){
		GameObject root = Content("LaserGateTile");
		Transform tile = root.transform;
		// The beam is 10 wide at x -4. Its emitter child, 6 further left at tile x -10, is the
		// Destructible whose affected object is the beam.
		GameObject beam = Beam("LaserBeam", tile, new Vector3(-4, 1.5f, 8), 10);
		beam.AddComponent<LightningTrigger>().affectedObject = beam;
		GameObject emitter = Box("LaserEmitter", beam.transform, new Vector3(-6, 0, 0), new Vector3(1.5f, 3, 1.5f));
		emitter.AddComponent<Destructible>().affectedObject = beam;
		// The sensor is a 14-wide trigger near the tile's start, and endPoint at x 4 mirrors the
		// beam's starting x of -4.
		GameObject sensor = Obj("LaserSensor", tile, new Vector3(0, 1, 1));
		sensor.AddComponent<BoxCollider>().size = new Vector3(14, 4, 1);
		sensor.collider.isTrigger = true;
		MovingHorizontalLaser moving = sensor.AddComponent<MovingHorizontalLaser>();
		moving.laser = beam;
		moving.endPoint = Point("LaserEnd", tile, new Vector3(4, 1.5f, 8));
		return Prefab(root);
	}

	static GameObject LaserWallTile(){
		GameObject root = Content("LaserWallTile");
		Transform tile = root.transform;
		GameObject sensor = Obj("LaserWallSensor", tile, new Vector3(0, 1, 1));
		sensor.AddComponent<BoxCollider>().size = new Vector3(14, 4, 1);
		sensor.collider.isTrigger = true;
		MultiOptionLaserWall wall = sensor.AddComponent<MultiOptionLaserWall>();
		float[] x = { 0, -3, 3, -5, 5 };
		float[] z = { 8, 9.5f, 9.5f, 8, 8 };
		wall.laserPositions = new GameObject[5];
		for(int i = 0; i < 5; i++){
			// There are five 4-wide beams at x 0, -3, 3, -5 and 5. The two at -3 and 3 are set 1.5
			// further along, and all five start inactive.
			wall.laserPositions[i] = Beam("WallLaser" + (i + 1), tile, new Vector3(x[i], 1.5f, z[i]), 4);
			wall.laserPositions[i].active = false;
		}
		return Prefab(root);
	}

	static GameObject BikeTile(){
		GameObject root = Content("BikeTile");
		Transform tile = root.transform;
		// The enemy bike starts at x -4, z 10 as a kinematic body without gravity.
		GameObject bike = Box("BikeEnemy", tile, new Vector3(-4, 1, 10), new Vector3(1.5f, 2, 3), "BikeEnemy");
		Rigidbody body = bike.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		BikeEnemy enemy = bike.AddComponent<BikeEnemy>();
		enemy.moveSpeed = 10;
		enemy.frontWheel = Wheel("EnemyFrontWheel", enemy, 2, "FrontWheel");
		enemy.rearWheel = Wheel("EnemyRearWheel", enemy, -2, "RearWheel");
		// ObjectPlacement is given the bike with moveDistance 4, maxDistance 2 and detachParent
		// on; the barrel tile uses the same distances without detachParent.
		ObjectPlacement placement = root.AddComponent<ObjectPlacement>();
		placement.objectToMove = bike.transform;
		placement.moveDistance = 4;
		placement.maxDistance = 2;
		placement.detachParent = true;
		return Prefab(root);
	}

	static GameObject Wheel(string name, BikeEnemy enemy, float z, string method){
		GameObject wheel = Box(name, enemy.transform, new Vector3(0, -0.5f, z), new Vector3(0.5f, 1, 1));
		wheel.AddComponent<Rigidbody>().isKinematic = true;
		BikeCollision part = wheel.AddComponent<BikeCollision>();
		// Each wheel's BikeCollision carries FrontWheel or RearWheel as its method name and points
		// at the enemy.
		part.methodToInvoke = method;
		part.bikeController = enemy;
		return wheel;
	}

	static GameObject DoorTile(){
		GameObject root = Content("DoorTile");
		Transform tile = root.transform;
		DoorManager manager = root.AddComponent<DoorManager>();
		manager.buttonsRqd = 2;
		// doorButtonsHit has one slot per required button, and the doorNumber values 0 and 1 index
		// it.
		manager.doorButtonsHit = new bool[2];
		manager.door = Box("Door", tile, new Vector3(0, 2, 10), new Vector3(14, 4, 0.5f), "Untagged", true);
		manager.door.AddComponent<Door>();
		for(int i = 0; i < 2; i++){
			// The buttons are 2-unit triggers at x -9 and 9, outside the 14-wide door.
			GameObject button = Box("DoorButton" + (i + 1), tile, new Vector3(i == 0 ? -9 : 9, 3, 6), new Vector3(2, 2, 2), "Untagged", true);
			DoorButton doorButton = button.AddComponent<DoorButton>();
			doorButton.doorNumber = i;
			doorButton.doorManager = manager;
			doorButton.buttonRenderer = button.GetComponent<Renderer>();
			doorButton.openMaterial = new Material("ButtonOpen");
		}
		return Prefab(root);
	}

	static GameObject RotatorTile(string name, float speed, bool setPosition){
		GameObject root = Content(name);
		Transform tile = root.transform;
		GameObject hub = Box("Rotator", tile, new Vector3(0, 1.5f, 6), new Vector3(1, 3, 1));
		Rotator rotator = hub.AddComponent<Rotator>();
		rotator.rotator = hub.transform;
		rotator.rotationSpeed = speed;
		rotator.setPosition = setPosition;
		// The sphere hangs 0.5 below the hub, and 3 back along z when setPosition is set.
		GameObject sphere = Art("RotatorSphere", hub.transform, new Vector3(0, -0.5f, setPosition ? -3 : 0));
		SphereCollider ball = sphere.AddComponent<SphereCollider>();
		ball.radius = 1;
		ball.isTrigger = true;
		sphere.AddComponent<RotatorSphere>();
		rotator.sphere = sphere.transform;
		return Prefab(root);
	}

	static GameObject ElectricTile(int panels){
		GameObject root = Content("ElectricTile" + panels);
		Transform tile = root.transform;
		for(int i = 0; i < panels; i++){
			// Panels spread 8 apart around x 0 and step 3 in z. Three panels land at x -8, 0 and 8
			// with z 3, 6 and 9; a single panel lands at x 0, z 3.
			GameObject panel = Box("ElectricPanel" + (i + 1), tile, new Vector3(-4 * (panels - 1) + 8 * i, 0, 3 + 3 * i), new Vector3(4, 0.5f, 3), "ElectricTile", true);
			ElectricFloorTile electric = panel.AddComponent<ElectricFloorTile>();
			electric.tileRenderer = panel.GetComponent<Renderer>();
			electric.electric_off = new Material("ElectricOff");
		}
		return Prefab(root);
	}

	static GameObject Barrel(Transform parent, Vector3 local){
		// The tag is Barrell as written. The explosion has power 10 and radius 6.
		GameObject barrel = Box("Barrel", parent, local, new Vector3(2, 3, 2), "Barrell");
		Exploding exploding = barrel.AddComponent<Exploding>();
		exploding.power = 10;
		exploding.radius = 6;
		return barrel;
	}

	static GameObject BarrelTile(){
		GameObject root = Content("BarrelTile");
		Transform tile = root.transform;
		ObjectPlacement placement = root.AddComponent<ObjectPlacement>();
		placement.objectToMove = Barrel(tile, new Vector3(-4, 1.5f, 8)).transform;
		placement.moveDistance = 4;
		placement.maxDistance = 2;
		return Prefab(root);
	}

	static GameObject Spill(Transform parent, Vector3 local){
		GameObject spill = Box("OilPiece", parent, local, new Vector3(3, 0.2f, 3), "Untagged", true);
		OilPiece piece = spill.AddComponent<OilPiece>();
		piece.oilFire = Art("OilFire", spill.transform, zero);
		piece.oilFire.active = false;
		return spill;
	}

	static GameObject OilTile(int spills, bool barrel){
		GameObject root = Content("OilTile" + spills);
		Transform tile = root.transform;
		// Spills use the same x spread as the electric panels but step 2 in z, so two spills lie
		// at (-4, 0, 3) and (4, 0, 5). The barrel stands at z 10.
		for(int i = 0; i < spills; i++) Spill(tile, new Vector3(-4 * (spills - 1) + 8 * i, 0, 3 + 2 * i));
		if(barrel) Barrel(tile, new Vector3(0, 1.5f, 10));
		return Prefab(root);
	}

	// Narrow sections: walls leave one lane open; the entry and exit pieces narrow or widen the track.
	static GameObject LaneTile(string name, float lane, int step){
		GameObject root = Content(name);
		Transform tile = root.transform;
		// Walls flank the open lane, with none on the track edge. Lane 0 gets walls at x -4 and 4,
		// lane -4 only a right wall at x 2, and lane 4 only a left wall at x -2. Step 1 moves the
		// left wall to z 3, and step -1 moves the right wall to z 9.
		if(lane != -4) Art("WallLeft", tile, new Vector3((lane - 6) / 2 - 1, 1, step == 1 ? 3 : 6));
		if(lane != 4) Art("WallRight", tile, new Vector3((lane + 6) / 2 + 1, 1, step == -1 ? 9 : 6));
		return Prefab(root);
	}

	static void FanTile(Vector3 position){
		Transform tile = Obj("FanTile", null, position).transform;
		Fan fan = FanWithButtons(tile, "Untagged");
		// This fan is switched on at build time, whereas the chambers scene leaves on unset.
		fan.on = true;
	}

	// A fan between two buttons; a click on a button pulls the fan toward it.
	public static Fan FanWithButtons(Transform parent, string tag){
		GameObject body = Box("Fan", parent, new Vector3(0, 0.3f, 0), new Vector3(2, 0.6f, 2), tag);
		Fan fan = body.AddComponent<Fan>();
		fan.fan = body.transform;
		Art("FanBlade", body.transform, new Vector3(0, 0.6f, 0));
		fan.p2 = Point("FanTop", body.transform, new Vector3(0, 3, 0));
		FanButton[] buttons = new FanButton[2];
		for(int i = 0; i < 2; i++){
			// The buttons lie 6 before and 6 after the fan, under the parent rather than the fan
			// body, and the second one is the right button.
			buttons[i] = Box(i == 0 ? "FanButtonLeft" : "FanButtonRight", parent, new Vector3(0, 0.5f, i == 0 ? -6 : 6), Vector3.one).AddComponent<FanButton>();
			buttons[i].right = i == 1;
			buttons[i].fanCollider = body.collider;
			buttons[i].fan = body.transform;
			buttons[i].moveSpeed = 2;
		}
		// Each button names the other; they are linked after the loop because both must exist
		// first.
		buttons[0].otherButton = buttons[1];
		buttons[1].otherButton = buttons[0];
		return fan;
	}
}

/*
 * Builds the test-chamber scene. It sets up a main camera aimed near the origin and a GameManager
 * given start and on-screen points, a delay, four chamber prefabs and a live electric floor
 * chamber. It adds the dunk tank as the death chamber, a CCTV camera with two positions and a
 * trigger area, a touch manager, and a fan corner built by RunnerScene. Each chamber builder makes
 * an unparented root, hangs its parts under it and wires the chamber script to them before
 * returning the root.
 */
using UnityEngine;
using static Build;

// The test chambers: the GameManager brings chambers in and drops them out, with the death chamber below.
public static class ChambersScene {

	static readonly Vector3 zero = Vector3.zero;

	public static void Load(){
		Camera camera = Camera("MainCamera", null, new Vector3(2, 16, -18), zero, "MainCamera");
		camera.transform.LookAt(new Vector3(2, 0, 0));

		GameManager manager = Obj("GameManager", null, zero, "GameManager").AddComponent<GameManager>();
		manager.chamberStartPosition = Point("ChamberStart", null, new Vector3(0, 50, 0));
		manager.chamberOnScreenPosition = Point("ChamberOnScreen", null, zero);
		manager.newChamberDelay = 3;
		// ElectricFloor runs twice: one root becomes the first prefab, and a second, separate root
		// is the chamber already in place.
		manager.testChambers = new GameObject[] { Prefab(ElectricFloor()), Prefab(TwoButtons()), Prefab(LaserRunChamber()), Prefab(RisingFloor()) };
		manager.currentTestChamber = ElectricFloor();

		GameObject tank = Obj("DunkTank", null, new Vector3(0, -6, 0));
		DunkTank dunkTank = tank.AddComponent<DunkTank>();
		dunkTank.floor = Box("DunkTankFloor", tank.transform, zero, new Vector3(14, 0.5f, 14));
		manager.currentDeathChamber = tank;

		CCTVCamera cctv = Art("CCTVCamera", null, new Vector3(-9, 7, 8)).AddComponent<CCTVCamera>();
		cctv.cameraPositions = new Transform[] { Point("CCTVLeft", null, new Vector3(-6, -1.5f, 0)), Point("CCTVRight", null, new Vector3(6, -1.5f, 0)) };
		GameObject area = Obj("CCTVTriggerArea", null, zero);
		area.AddComponent<BoxCollider>().size = new Vector3(3, 1, 3);
		// The collider reached here is the box added just before, so the area becomes a 3 by 1 by
		// 3 trigger.
		area.collider.isTrigger = true;
		area.AddComponent<CCTVTrigger>();
		cctv.triggerArea = area.transform;

		Obj("TouchManager", null, zero).AddComponent<TouchManager>();
		RunnerScene.FanWithButtons(Obj("FanCorner", null, new Vector3(11, 0, 0)).transform, "InteractiveTouchObject");
	}

	static GameObject Subject(string name, Transform parent, Vector3 local, string tag){
		return Box(name, parent, local, new Vector3(0.8f, 1.8f, 0.8f), tag);
	}

	// 30 tiles in a 6 by 5 grid with the subject above one of them.
	static GameObject ElectricFloor(){
		GameObject root = Obj("ElectricFloorChamber", null, zero);
		ElectricFloorChamber chamber = root.AddComponent<ElectricFloorChamber>();
		for(int i = 0; i < 30; i++){
			// The column is i % 6 and the row is i / 6, at 2.1 spacing, which leaves 0.1 gaps
			// between 2-wide tiles. Tile 8 (i = 7) is at column 1, row 1, so x = -3.15 and z =
			// -2.1. The grid spans x from -5.25 to 5.25 and z from -4.2 to 4.2.
			GameObject tile = Box("ElectricTile" + (i + 1), root.transform, new Vector3(-5.25f + 2.1f * (i % 6), 0, -4.2f + 2.1f * (i / 6)), new Vector3(2, 0.5f, 2), "ElectricTile");
			ElectricFloorTile electric = tile.AddComponent<ElectricFloorTile>();
			electric.tileRenderer = tile.GetComponent<Renderer>();
			electric.electric_off = new Material("ElectricOff");
			chamber.floorTiles.Add(tile);
		}
		chamber.littleMan = Subject("ElectricSubject", root.transform, new Vector3(0, 1.6f, 0), "TestSubject");
		return root;
	}

	static GameObject TwoButtons(){
		GameObject root = Obj("ButtonChooserChamber", null, zero);
		root.AddComponent<ButtonChooser>();
		Box("ChooserFloor", root.transform, new Vector3(0, -0.25f, 0), new Vector3(10, 0.5f, 8));
		Subject("ChooserSubject", root.transform, new Vector3(0, 1, 2), "TestSubject");
		string[] methods = { "ButtonOne", "ButtonTwo" };
		for(int i = 0; i < 2; i++){
			GameObject button = Box(methods[i], root.transform, new Vector3(i == 0 ? -3 : 3, 0.5f, -2), new Vector3(1.5f, 0.5f, 1.5f), "InteractiveTouchObject");
			InteractiveTouchObject touch = button.AddComponent<InteractiveTouchObject>();
			// Each button stores its own name as the method to call and points back at the root
			// that carries the ButtonChooser.
			touch.methodToInvoke = methods[i];
			touch.buttonManager = root;
		}
		return root;
	}

	// Three laser sets across a run; the subject walks along z on a click.
	static GameObject LaserRunChamber(){
		GameObject root = Obj("LaserRunChamber", null, zero);
		LaserRun run = root.AddComponent<LaserRun>();
		run.offTime = 1;
		run.moveSpeed = 2;
		run.testSubject = Subject("RunSubject", root.transform, new Vector3(0, 1, -6), "Player").transform;
		run.laserSet1 = LaserSet("Set1Laser", root.transform, -3);
		run.laserSet2 = LaserSet("Set2Laser", root.transform, 0);
		// Unlike the first two sets, the third set's beams hang under one parent, and laserSet3
		// holds only that parent.
		GameObject set3 = Obj("LaserSet3", root.transform, zero);
		LaserSet("Set3Laser", set3.transform, 3);
		run.laserSet3 = new GameObject[] { set3 };
		return root;
	}

	static GameObject[] LaserSet(string name, Transform parent, float z){
		GameObject[] set = new GameObject[3];
		for(int i = 0; i < 3; i++){
			// The beams stack at heights 0.4, 1.0 and 1.6 and are triggers, not solid colliders.
			set[i] = Box(name + (i + 1), parent, new Vector3(0, 0.4f + 0.6f * i, z), new Vector3(6, 0.2f, 0.5f), "Untagged", true);
			set[i].AddComponent<Laser>();
		}
		return set;
	}

	static GameObject RisingFloor(){
		GameObject root = Obj("RisingFloorChamber", null, zero);
		root.AddComponent<BoxCollider>().size = new Vector3(10, 2, 10);
		root.collider.isTrigger = true;
		RisingFloorTiles rising = root.AddComponent<RisingFloorTiles>();
		rising.riseHeight = 2;
		rising.columns = new GameObject[4];
		for(int c = 0; c < 4; c++){
			// Four columns at x -3, -1, 1 and 3 each hold four tiles at z -3, -1, 1 and 3, giving
			// sixteen tiles. The columns start 1.5 below the root.
			rising.columns[c] = Obj("Column" + (c + 1), root.transform, new Vector3(-3 + 2 * c, -1.5f, 0));
			for(int t = 0; t < 4; t++) rising.floorTiles.Add(Art("RisingTile" + (c + 1) + "_" + (t + 1), rising.columns[c].transform, new Vector3(0, 0, -3 + 2 * t), "RisingFloorTile"));
		}
		Subject("RisingSubject", root.transform, new Vector3(0, 0.5f, -4), "Player");
		return root;
	}
}

/*
 * Runs the chambers scene through its GameManager. Load rebuilds the scene from a seed, steps one
 * frame and keeps the manager in a static field that every test reads. Bring swaps in a fresh copy
 * of one of manager.testChambers. A loss shows as the dunk tank floor going inactive, and a win as
 * the chamber dropping away or a "win" log line. Tests act through Driver clicks and keys or
 * direct calls, then let time pass with Engine.Step and Engine.Run, so each assertion depends on
 * how much time has run since the action.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a chambers job, through the scene that the start builds, and the chamber rules.
public class ChamberTests {

	static GameManager manager;

	static void Load(int seed = 1){
		Scene.Load("chambers", seed);
		Engine.Step();
		manager = Scene.Find<GameManager>("GameManager");
	}

	// Swaps the chamber on screen for a new one made from the scene's chamber prefab.
	static GameObject Bring(int chamber){
		// DestroyImmediate takes the old chamber out before the step that follows, so only the new
		// chamber is live during that step.
		Object.DestroyImmediate(manager.currentTestChamber);
		// Indices used in these tests: 0 is the electric floor chamber the scene starts with, 1
		// the button chooser, 2 the laser run and 3 the rising floor.
		manager.currentTestChamber = (GameObject)Object.Instantiate(manager.testChambers[chamber]);
		Engine.Step();
		return manager.currentTestChamber;
	}

	/// <summary>
	/// Tests read a loss as this floor being inactive.
	/// </summary>
	static GameObject DunkTankFloor(){
		return Scene.Find<DunkTank>("DunkTank").floor;
	}

	[Fact]
	public void WinDropsTheChamberAndBringsANewOneLossOpensTheDeathChamberFirst(){
		Load();
		GameObject chamber = manager.currentTestChamber;
		// Timeline checked below: 1 s after Win the chamber is below -10, by 2.3 s it is
		// destroyed, by 3.1 s a new one sits above its place, and by 5.2 s that one rests at the
		// origin.
		manager.Win();
		Engine.Run(1);
		Assert.True(chamber.transform.position.y < -10);
		Engine.Run(1.3f);
		Assert.False(chamber);
		Engine.Run(0.8f);
		GameObject next = manager.currentTestChamber;
		Assert.True(next && next.transform.position.y > 0);
		Engine.Run(2.1f);
		Assert.Equal(Vector3.zero, next.transform.position);

		// A loss drops the tank floor within one step while the chamber stays at height 0; the
		// chamber sinks only after 3.5 s more.
		manager.Lose();
		Engine.Step();
		Assert.False(DunkTankFloor().active);
		Assert.Equal(0, next.transform.position.y);
		Engine.Run(3.5f);
		Assert.True(next.transform.position.y < 0);
	}

	[Fact]
	public void ElectricFloorWalksTheSubjectChargesTilesAndJudgesItsTile(){
		Load();
		ElectricFloorChamber chamber = manager.currentTestChamber.GetComponent<ElectricFloorChamber>();
		Vector3 subject = chamber.littleMan.transform.position;
		Assert.Contains(chamber.floorTiles, tile => tile.transform.position.x == subject.x && tile.transform.position.z == subject.z);
		// Clicking a tile walks the subject to it: 2.9 s is enough to reach the tile's x, and 0.2
		// s later between 10 and 24 tiles are charged.
		Driver.Click("ElectricTile1", Scene.output);
		Engine.Run(2.9f);
		Assert.Equal(GameObject.Find("ElectricTile1").transform.position.x, chamber.littleMan.transform.position.x, 0);
		Engine.Run(0.2f);
		ElectricFloorTile[] tiles = Engine.Live().Select(g => g.GetComponent<ElectricFloorTile>()).Where(t => t != null).ToArray();
		Assert.InRange(tiles.Count(t => t.isElectric), 10, 24);
		bool electric = GameObject.Find("ElectricTile1").GetComponent<ElectricFloorTile>().isElectric;
		Engine.Run(2);
		// The outcome follows the clicked tile: a charged tile drops the floor and logs "dead", an
		// uncharged one leaves the floor up and logs "win".
		Assert.Equal(electric, !DunkTankFloor().active);
		Assert.True(Scene.Logged(electric ? "dead" : "win"));

		// A tile whose script was shot away is off: the subject on it wins.
		Load();
		chamber = manager.currentTestChamber.GetComponent<ElectricFloorChamber>();
		RaycastHit under;
		// The ray straight down from the subject hits the tile under it, and that tile's script is
		// then removed.
		Physics.Raycast(chamber.littleMan.transform.position, -Vector3.up, out under, 100);
		Object.Destroy(under.collider.GetComponent<ElectricFloorTile>());
		// With no click, 5.1 s passes and the subject is judged on its starting tile.
		Engine.Run(5.1f);
		Assert.True(Scene.Logged("win"));
	}

	[Fact]
	public void ChooserButtonWinsOrLosesAndALossDropsTheSubject(){
		Load();
		GameObject chamber = Bring(1);
		Driver.Click("ButtonOne", Scene.output);
		// Which button loses is random, so the test reads the result from the floor and checks
		// that the subject got a Rigidbody exactly when it lost.
		bool lost = !DunkTankFloor().active;
		Assert.Equal(lost, GameObject.Find("ChooserSubject").GetComponent<Rigidbody>() != null);
		Engine.Run(1);
		// After 1 s the chamber is still at height 0 only on a loss; on a win it has started to
		// drop.
		Assert.Equal(lost, chamber.transform.position.y == 0);
	}

	[Fact]
	public void ChoosingTheLosingButtonLosesAndTheOtherWins(){
		for(int seed = 0; seed < 6; seed++){
			Load();
			ButtonChooser chooser = Bring(1).GetComponent<ButtonChooser>();
			// Seeding with the same value twice makes this draw repeat the one ButtonChoice makes,
			// so button 1 should lose only when the draw here is 1.
			Random.seed = seed;
			int loser = Random.Range(0, 3);
			Random.seed = seed;
			chooser.ButtonChoice(1);
			Assert.Equal(loser == 1, !DunkTankFloor().active);
			Assert.Equal(loser == 1, GameObject.Find("ChooserSubject").GetComponent<Rigidbody>() != null);
		}
	}

	[Fact]
	public void LaserSetsGoOffInTurnComeBackAndTouchingTheSubjectLoses(){
		Load();
		LaserRun run = Bring(2).GetComponent<LaserRun>();
		// Laser timeline: at 1.05 s the first laser of set 1 is off and the second on, by 1.55 s
		// the second is off, by 3.05 s all of set 1 are back, and set 3's first laser is on until
		// it goes off by 4.05 s.
		Engine.Run(1.05f);
		Assert.False(run.laserSet1[0].active);
		Assert.True(run.laserSet1[1].active);
		Engine.Run(0.5f);
		Assert.False(run.laserSet1[1].active);
		Engine.Run(1.5f);
		Assert.True(run.laserSet1.All(laser => laser.active));
		Assert.True(run.laserSet3[0].active);
		Engine.Run(1);
		Assert.False(run.laserSet3[0].active);
		Assert.True(DunkTankFloor().active);

		float z = run.testSubject.position.z;
		Driver.Click(null, Scene.output);
		Engine.Run(0.5f);
		// A click with no target moves the subject about 1 unit forward in z within 0.5 s; a
		// second click stops it where it stands.
		Assert.Equal(z + 1, run.testSubject.position.z, 1);
		Driver.Click(null, Scene.output);
		z = run.testSubject.position.z;
		Engine.Run(0.5f);
		Assert.Equal(z, run.testSubject.position.z);

		// Putting the subject on an active laser of set 2 loses within a single step.
		run.testSubject.position = run.laserSet2[2].transform.position;
		run.laserSet2[2].active = true;
		Engine.Step();
		Assert.False(DunkTankFloor().active);

		// A walk through set 1 touches several lasers, yet the round ends once: one new chamber comes in.
		Load();
		Bring(2);
		Driver.Click(null, Scene.output);
		Engine.Run(10);
		// Single fails if a second chamber had come in, so this checks that only one new chamber
		// arrived.
		Assert.Equal(manager.currentTestChamber, Engine.Live().Single(g => g.name.EndsWith("Chamber")));
	}

	[Fact]
	public void RisingFloorShakesARandomColumnAndRaisesIt(){
		Load();
		RisingFloorTiles rising = Bring(3).GetComponent<RisingFloorTiles>();
		Engine.Run(3.1f);
		// Single requires exactly one column above -1.4 local height, and that column sits at -1.5
		// plus riseHeight.
		GameObject raised = rising.columns.Single(column => column.transform.localPosition.y > -1.4f);
		Assert.Equal(-1.5f + rising.riseHeight, raised.transform.localPosition.y, 1);
	}

	[Fact]
	public void CctvCameraAndItsTriggerAreaSweepBackAndForth(){
		Load();
		Transform cctv = GameObject.Find("CCTVCamera").transform, area = GameObject.Find("CCTVTriggerArea").transform;
		Engine.Step();
		// The trigger area swings between x 6 and x -6 about every 6 s, and the camera's rotation
		// comes back with it.
		Assert.Equal(6, area.position.x, 1);
		Quaternion right = cctv.rotation;
		Engine.Run(6.1f);
		Assert.Equal(-6, area.position.x, 1);
		Assert.NotEqual(right, cctv.rotation);
		Engine.Run(6.1f);
		Assert.Equal(6, area.position.x, 1);
		Assert.Equal(right.y, cctv.rotation.y, 2);
	}

	[Fact]
	public void TouchSwitchesTheFanAndRReloadsTheScene(){
		Load();
		Fan fan = Scene.Find<Fan>("Fan");
		// Each click on the fan flips it. The r key reloads the scene, which destroys this fan and
		// brings a new GameManager.
		Driver.Click("Fan", Scene.output);
		Assert.True(fan.on);
		Driver.Click("Fan", Scene.output);
		Assert.False(fan.on);
		Driver.Key("r");
		Assert.False(fan);
		Assert.NotNull(GameObject.Find("GameManager"));
	}

	[Fact]
	public void SubjectCanStartOnTheLastTile(){
		Load();
		ElectricFloorChamber chamber = manager.currentTestChamber.GetComponent<ElectricFloorChamber>();
		GameObject last = chamber.floorTiles[29];
		bool seen = false;
		// Tries up to 200 seeds and stops at the first that puts the subject on tile 29. Each copy
		// is destroyed at once so it does not stay beside the current chamber.
		for(int seed = 0; seed < 200 && !seen; seed++){
			Random.seed = seed;
			GameObject copy = (GameObject)Object.Instantiate(manager.testChambers[0]);
			Engine.Step();
			ElectricFloorChamber placed = copy.GetComponent<ElectricFloorChamber>();
			seen = placed.littleMan.transform.position.x == placed.floorTiles[29].transform.position.x && placed.littleMan.transform.position.z == placed.floorTiles[29].transform.position.z;
			Object.DestroyImmediate(copy);
		}
		Assert.True(seen);
	}
}

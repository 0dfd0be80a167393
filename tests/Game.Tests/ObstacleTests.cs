/*
 * Checks the runner scene's obstacles one by one. Quiet reloads the scene and picks up the
 * LevelBuilder and Player, Place copies one of the builder's tile prefabs to a point on the track
 * and steps once, and Child finds a named part of that copy. Laser and Shoot put a projectile just
 * short of a part and step one frame, while Touch sets the rider running and moves an obstacle
 * onto it, so most effects are asserted right after a single step. Results are read from scales,
 * materials, active flags, PlayerPrefs counters and the rider's own fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The obstacles on the tiles, each reacting to shots and to the rider as its script says.
public class ObstacleTests {

	static LevelBuilder builder;
	static Player rider;

	// A quiet scene: the rider stands at the origin of the track, nothing runs yet.
	static void Quiet(){
		Scene.Load("runner");
		Engine.Step();
		builder = Scene.Find<LevelBuilder>("Builder");
		rider = Scene.Find<Player>("Player");
	}

	static GameObject Place(GameObject prefab, float x, float z){
		// The copy goes to x and z at ground height and gets one step before it is returned.
		GameObject tile = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
		Engine.Step();
		return tile;
	}

	/// <summary>
	/// Depth-first: each child is checked, then its own subtree, before its next sibling. The first
	/// match wins, and null means no match anywhere below root.
	/// </summary>
	static GameObject Child(GameObject root, string name){
		foreach(Transform child in root.transform){
			if(child.name == name) return child.gameObject;
			GameObject found = Child(child.gameObject, name);
			if(found != null) return found;
		}
		return null;
	}

	static GameObject Newest(string name){
		// Takes the last live object with that name, which the tests use as the newest bike; Last
		// throws if there is none.
		return Engine.Live().Last(g => g.name == name);
	}

	// The shot starts just short of the target, so that its first frame's flight ends on it.
	static void Shoot(Object prefab, GameObject target){
		GameObject shot = (GameObject)Object.Instantiate(prefab);
		shot.transform.position = target.transform.position - new Vector3(0, 0, 1.5f);
		Engine.Step();
	}

	static void Laser(GameObject target){
		Shoot(Resources.Load("laser"), target);
	}

	// Moves the obstacle onto the rider, who is riding.
	static void Touch(GameObject obstacle){
		rider.run = true;
		// Putting the obstacle at the rider's own position makes their colliders overlap on the
		// next step.
		obstacle.transform.position = rider.transform.position;
		Engine.Step();
	}

	[Fact]
	public void DoorOpensOnceBothButtonsAreShotAndStopsTheRiderWhileShut(){
		Quiet();
		GameObject tile = Place(builder.doorTiles[0], -11, 100);
		GameObject door = Child(tile, "Door");
		Laser(Child(tile, "DoorButton1"));
		Engine.Run(0.5f);
		// One shot button only changes its own material; the door stays at full width.
		Assert.Equal(1, door.transform.localScale.x);
		Assert.Equal("ButtonOpen", Child(tile, "DoorButton1").GetComponent<Renderer>().material.name);
		Laser(Child(tile, "DoorButton2"));
		// After the second button the door shrinks over time: still partial at 0.15 s and at 0 by
		// 0.35 s, by which point its DoorManager has been removed.
		Engine.Run(0.15f);
		Assert.InRange(door.transform.localScale.x, 0.01f, 0.99f);
		Engine.Run(0.2f);
		Assert.Equal(0, door.transform.localScale.x, 3);
		Assert.Null(tile.GetComponent<DoorManager>());

		// A fresh, shut door touched by the rider kills it, counts one DoorsHit and shows a hint.
		Touch(Child(Place(builder.doorTiles[0], -11, 100), "Door"));
		Assert.True(rider.dead);
		Assert.Equal(1, PlayerPrefs.GetInt("DoorsHit"));
		Assert.Equal("There's probably a \n switch for those doors", rider.hintText.text);
	}

	[Fact]
	public void LasersSlideAreShotOffAndKillTheRider(){
		Quiet();
		GameObject gate = Place(builder.laserTiles[0], -11, 100);
		GameObject beam = Child(gate, "LaserBeam");
		rider.transform.position = Child(gate, "LaserSensor").transform.position;
		// With the rider at the sensor, the beam slides to the LaserEnd x within 0.6 s.
		Engine.Run(0.6f);
		Assert.Equal(Child(gate, "LaserEnd").transform.position.x, beam.transform.position.x, 2);
		// Shooting the emitter removes the beam within the shot's single step, and so does the
		// rider's own shot below.
		Laser(Child(gate, "LaserEmitter"));
		Assert.False(beam);

		beam = Child(Place(builder.laserTiles[0], -11, 200), "LaserBeam");
		Shoot(rider.riderShot, beam);
		Assert.False(beam);

		GameObject wall = Place(builder.laserTiles[1], -11, 300);
		GameObject sensor = Child(wall, "LaserWallSensor");
		GameObject[] patterns = sensor.GetComponent<MultiOptionLaserWall>().laserPositions;
		// Each pass of the rider puts a new pattern, of one or two lasers, in place of the last.
		for(int pass = 0; pass < 10; pass++){
			Assert.InRange(patterns.Count(laser => laser.active), 1, 2);
			sensor.transform.position = rider.transform.position;
			Engine.Step();
			sensor.transform.position = wall.transform.position;
			Engine.Step();
		}

		Quiet();
		Touch(Child(Place(builder.laserTiles[0], -11, 100), "LaserBeam"));
		Assert.True(rider.dead);
		// Besides killing the rider, the hit slows time to 0.05.
		Assert.Equal(0.05f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("LasersHit"));
	}

	[Fact]
	public void BarrelShotExplodesAndTellsTheGunnerAndTheRiderCrashesIntoOne(){
		Quiet();
		PlayerTwo gunner = Scene.Find<PlayerTwo>("Gunner");
		gunner.OilGun();
		GameObject barrel = Child(Place(builder.barrellTiles[0], -11, 100), "Barrel");
		// With the oil gun chosen, a shot barrel is destroyed, leaves an Explosion and switches
		// the gunner's oil to ignite.
		Laser(barrel);
		Assert.False(barrel);
		Assert.Equal(PlayerTwo.OilType.ignite, gunner.oilType);
		Assert.NotNull(GameObject.Find("Explosion"));

		Touch(Child(Place(builder.barrellTiles[0], -11, 100), "Barrel"));
		// Riding into a barrel stops the rider and shows the end screen.
		Assert.False(rider.run);
		Assert.True(Scene.Find<Player>("Player").endScreen.active);
	}

	[Fact]
	public void BikesRideOnUntilShotAndCrashIntoTheRider(){
		Quiet();
		Place(builder.bikeTiles[0], -11, 100);
		GameObject bike = Newest("BikeEnemy");
		Assert.Equal("Parentless", bike.transform.parent.name);
		float z = bike.transform.position.z;
		Engine.Run(1);
		// The bike rides about 10 units a second in z.
		Assert.Equal(z + 10, bike.transform.position.z, 1);
		Laser(bike);
		// A shot makes the bike non-kinematic. Rigidbodies here keep their velocity without
		// moving, so an unchanged z shows that nothing drives the bike forward any more.
		Assert.False(bike.rigidbody.isKinematic);
		z = bike.transform.position.z;
		Engine.Run(0.5f);
		Assert.Equal(z, bike.transform.position.z);

		Place(builder.bikeTiles[0], -11, 200);
		GameObject wheel = Child(Newest("BikeEnemy"), "EnemyFrontWheel");
		Laser(wheel);
		// A shot wheel is taken off the bike and left at the root.
		Assert.Null(wheel.transform.parent);

		Place(builder.bikeTiles[0], -11, 300);
		Touch(Newest("BikeEnemy"));
		// Crashing into a bike counts one BikesHit and leaves that bike untagged.
		Assert.Equal(1, PlayerPrefs.GetInt("BikesHit"));
		Assert.Equal("Untagged", Newest("BikeEnemy").tag);
	}

	[Fact]
	public void RotatorOrbitsReversesWhenShotAndItsSphereHitsTheRider(){
		Quiet();
		GameObject tile = Place(builder.rotatorTiles[0], -11, 100);
		Rotator rotator = Child(tile, "Rotator").GetComponent<Rotator>();
		Vector3 start = rotator.sphere.position;
		Engine.Run(0.5f);
		// Orbit check: the sphere stays at its starting distance from the centre while its x
		// changes.
		Assert.Equal(Vector3.Distance(start, rotator.rotator.position), Vector3.Distance(rotator.sphere.position, rotator.rotator.position), 3);
		Assert.NotEqual(start.x, rotator.sphere.position.x);
		Laser(rotator.gameObject);
		// A laser shot reverses the spin to -90; the rider's shot then destroys the sphere.
		Assert.Equal(-90, rotator.rotationSpeed);
		Shoot(rider.riderShot, rotator.sphere.gameObject);
		Assert.False(rotator.sphere);

		rider.run = true;
		rider.transform.position = Child(Place(builder.rotatorTiles[1], -11, 200), "RotatorSphere").transform.position;
		Engine.Step();
		// A sphere from the second rotator tile reaching the rider counts as a BikesHit.
		Assert.Equal(1, PlayerPrefs.GetInt("BikesHit"));
	}

	[Fact]
	public void FloorTilesOilAndPickupsReactToShotsAndTheRider(){
		Quiet();
		GameObject panel = Child(Place(builder.electricTiles[0], -11, 100), "ElectricPanel1");
		Laser(panel);
		// A shot panel switches its material to ElectricOff and loses its ElectricFloorTile
		// script.
		Assert.Equal("ElectricOff", panel.GetComponent<Renderer>().material.name);
		Assert.Null(panel.GetComponent<ElectricFloorTile>());

		OilPiece spill = Child(Place(builder.oilTiles[0], -11, 100), "OilPiece").GetComponent<OilPiece>();
		Laser(spill.gameObject);
		// A shot spill catches fire. A bike moved onto it then sets off one more Explosion within
		// a step, and no "has no receiver" line is logged.
		Assert.True(spill.onFire && spill.oilFire.active);
		Place(builder.bikeTiles[0], -11, 300);
		Newest("BikeEnemy").transform.position = spill.transform.position;
		int explosions = Engine.Live().Count(g => g.name == "Explosion");
		Engine.Step();
		Assert.True(Engine.Live().Count(g => g.name == "Explosion") > explosions);
		Assert.False(Scene.Logged("has no receiver"));
		Touch(spill.gameObject);
		// Riding through the burning spill sets the rider on fire within 0.3 s.
		Engine.Run(0.3f);
		Assert.True(rider.fire.active);

		Quiet();
		PlayerTwo gunner = Scene.Find<PlayerTwo>("Gunner");
		gunner.ammo = 10;
		rider.canShoot = false;
		// The boxes after the shield are laid while it is up and the rider is tagged Invincible.
		foreach(int contains in new[] { 1, 2, 3, 4 }){
			// Each of the four kinds is destroyed when touched. Together they leave the rider
			// shielded, tagged Invincible and able to shoot again, the gunner on the oil weapon,
			// and the gunner's ammo at 200, up from 10.
			AmmoBox box = Child(Place(builder.pickupTiles[0], -11, 100), "AmmoBox").GetComponent<AmmoBox>();
			box.contains = contains;
			Touch(box.gameObject);
			Assert.False(box);
		}
		Assert.Equal("Invincible", rider.tag);
		Assert.True(rider.shield.active && rider.canShoot);
		Assert.Equal(PlayerTwo.CurrentWeapon.oil, gunner.weapon);
		Assert.Equal(200, gunner.ammo);
		GameObject shotBox = Child(Place(builder.pickupTiles[0], -11, 100), "AmmoBox");
		// A laser shot destroys a pickup box too.
		Laser(shotBox);
		Assert.False(shotBox);

		GameObject binMan = GameObject.Find("BinMan");
		GameObject barrel = Child(Place(builder.barrellTiles[0], -11, 100), "Barrel");
		// A barrel moved onto BinMan is gone after one step.
		barrel.transform.position = binMan.transform.position;
		Engine.Step();
		Assert.False(barrel);
	}

	[Fact]
	public void BarrelsAndSpillsThatLeaveTheViewNoLongerCount(){
		Quiet();
		GameObject barrel = Child(Place(builder.barrellTiles[0], -11, 60), "Barrel");
		GameObject spill = Child(Place(builder.oilTiles[0], -11, 60), "OilPiece");
		Assert.True(barrel.collider.enabled);
		// At z -100 the barrel's collider turns off and the spill is destroyed; a barrel brought
		// back to z 60 gets its collider again.
		barrel.transform.position = new Vector3(-11, 1.5f, -100);
		spill.transform.position = new Vector3(-11, 0, -100);
		Engine.Step();
		Assert.False(barrel.collider.enabled);
		Assert.False(spill);
		barrel.transform.position = new Vector3(-11, 1.5f, 60);
		Engine.Step();
		Assert.True(barrel.collider.enabled);
	}
}

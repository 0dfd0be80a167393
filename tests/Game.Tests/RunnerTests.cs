/*
 * Plays the runner scene through the Driver and Engine helpers and checks the game's jobs in turn:
 * intro and menu, tutorial, start trigger, tile laying, rider, gunner, crash, restart, stats,
 * music, leaderboard, platforms and fan. Most tests begin with Scene.StartRun. It saves a total
 * distance of 1000 and clicks through the intro. It then waits 8.5 seconds, clicks a menu button
 * and runs one more second. Place puts a copy of a prefab, unrotated, at a point. Crash uses Place
 * to drop a barrel tile's parts just ahead of the rider.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a runner job, through the scene that the start builds.
public class RunnerTests {

	static GameObject Place(GameObject prefab, Vector3 at){
		return (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
	}

	[Fact]
	public void IntroDestroysTheWallFollowsTheRiderThenShowsTutorialOrMenu(){
		Scene.Load("runner");
		// A click on no named button starts the intro: the sound plays and the first laser wall is
		// replaced by an explosion.
		Driver.Click(null, Scene.output);
		Assert.True(Scene.Find<MainMenu>("MainMenu").startSound.playing);
		Assert.Null(GameObject.Find("LaserWall1"));
		Assert.NotNull(GameObject.Find("Explosion"));
		Engine.Run(2.5f);
		Assert.Equal("Player", GameObject.Find("MenuCamera").transform.parent.name);
		// With no saved total distance, the tutorial is switched on by the end of the intro.
		Engine.Run(6);
		Assert.True(Scene.Find<LevelBuilder>("Builder").showTutorial);

		Scene.Load("runner");
		// A total of 501 is over 500, so the menu offers Start Run instead and the rider stays
		// still.
		PlayerPrefs.SetFloat("TotalDistance", 501);
		Driver.Click(null, Scene.output);
		Engine.Run(8.5f);
		Assert.NotNull(GameObject.Find("Start Run"));
		Assert.False(Scene.Find<Player>("Player").run);
	}

	[Fact]
	public void MenuButtonsDoWhatTheirMainMenuMethodsDo(){
		Scene.Load("runner");
		PlayerPrefs.SetFloat("TotalDistance", 1000);
		Driver.Click(null, Scene.output);
		Engine.Run(8.5f);
		MainMenu menu = Scene.Find<MainMenu>("MainMenu");
		Driver.Click("Stats", Scene.output);
		// A step is needed before the screen swap shows in the objects' active flags.
		Engine.Step();
		Assert.True(menu.statsScreen.active && !menu.menuButtons.active);
		Driver.Click("Stats Back", Scene.output);
		Driver.Click("Credits", Scene.output);
		Engine.Step();
		Assert.True(menu.creditsScreen.active && !menu.menuButtons.active);
		Driver.Click("Credits Back", Scene.output);
		Engine.Step();
		Assert.True(menu.menuButtons.active && !menu.creditsScreen.active);
		Driver.Click("Restart", Scene.output);
		Engine.Step();
		// Restart destroys this menu; a destroyed Unity object compares as false.
		Assert.False(menu);
		Assert.False(Scene.Find<Player>("Player").run);
		// After a restart the intro must be clicked through again before Start Run exists.
		Driver.Click(null, Scene.output);
		Engine.Run(8.5f);
		Driver.Click("Start Run", Scene.output);
		Engine.Run(2.2f);
		Assert.True(Scene.Find<Player>("Player").run);
		// Starting the run leaves exactly one opening text showing.
		Assert.Single(Scene.Find<MainMenu>("MainMenu").openingText, text => text.active);

		Scene.Load("runner");
		PlayerPrefs.SetFloat("TotalDistance", 1000);
		Driver.Click(null, Scene.output);
		Engine.Run(8.5f);
		Driver.Click("Tutorial", Scene.output);
		Engine.Step();
		Assert.True(Scene.Find<LevelBuilder>("Builder").showTutorial);
	}

	[Fact]
	public void TutorialSlidesItsLinesInOverBlankTrackThenGoes(){
		Scene.Load("runner");
		Driver.Click(null, Scene.output);
		// By 14.6 seconds the first tutorial line is in and every tile laid so far is blank.
		Engine.Run(14.6f);
		Assert.True(GameObject.Find("TutorialText1").active);
		Assert.True(GameObject.Find("Level").transform.Cast<Transform>().All(tile => tile.name == "BlankTile"));
		// After 16 more seconds the last line shows at full size, the tutorial is over and the
		// gunner's ammo is at 500.
		Engine.Run(16);
		TextMesh last = Scene.Find<TextMesh>("TutorialText4");
		Assert.Equal("Let's Go!", last.text);
		Assert.Equal(210, last.fontSize);
		Assert.False(Scene.Find<LevelBuilder>("Builder").showTutorial);
		Assert.True(Scene.Find<Player>("Player").distanceTravelled < 100);
		Assert.Equal(500, Scene.Find<PlayerTwo>("Gunner").ammo);
		// One more second slides both displays in to z 14.
		Engine.Run(1);
		Assert.Equal(14, GameObject.Find("AmmoDisplay").transform.localPosition.z, 2);
		Assert.True(Vector3.Distance(new Vector3(14, 0, 14), GameObject.Find("DistanceDisplay").transform.localPosition) < 0.01f);
	}

	[Fact]
	public void ReachingTheTriggerStartsTheRun(){
		Scene.Load("runner");
		Player player = Scene.StartRun();
		Assert.True(player.inGame);
		// The trigger's component is removed once it has fired.
		Assert.Null(GameObject.Find("StartTrigger").GetComponent<StartTrigger>());
		Assert.NotEmpty(GameObject.Find("Level").transform.Cast<Transform>());
		Assert.Equal(500, Scene.Find<PlayerTwo>("Gunner").ammo);
		Assert.Equal("Laser", Scene.Find<TextMesh>("AmmoHeader").text);
		Assert.Equal(5, Scene.Find<Camera>("MenuCamera").nearClipPlane);
		Assert.Null(GameObject.Find("MenuScenery"));
		// A nonzero reset position is recorded for the moving objects when the run starts.
		Assert.NotEqual(0, Scene.Find<MovingObjectsManager>("MovingObjects").resetPosition.z);
	}

	[Fact]
	public void BuilderLaysATileEvery04SecondsAtTheLastEndPosition(){
		Scene.Load("runner");
		Scene.StartRun();
		Transform level = GameObject.Find("Level").transform;
		int before = level.childCount;
		Engine.Run(2);
		// Two seconds at one tile per 0.4 seconds adds five tiles.
		Assert.Equal(before + 5, level.childCount);
		float[] starts = level.Cast<Transform>().Select(tile => tile.position.z).ToArray();
		// Each tile starts 12 further along z than the one before, e.g. 36, 48, 60.
		for(int i = 1; i < starts.Length; i++) Assert.Equal(starts[i - 1] + 12, starts[i], 3);
		// The builder waits 12 past the last tile's start, where the next tile will go.
		Assert.Equal(starts[starts.Length - 1] + 12, GameObject.Find("Builder").transform.position.z, 3);
	}

	[Fact]
	public void RiderCountsDistanceSteersAndFiresOneShotUntilReloaded(){
		Scene.Load("runner");
		Player player = Scene.StartRun("Tutorial");
		Assert.EndsWith("m", player.distanceText.text);
		float distance = player.distanceTravelled;
		float lowest = 1;
		// Sixty steps, tracking the lowest forward y of the front wheel, which shows that it turns
		// over.
		for(int i = 0; i < 60; i++){
			Engine.Step();
			lowest = System.Math.Min(lowest, player.frontWheel.forward.y);
		}
		// The sixty steps add 100 to the distance, compared to whole units.
		Assert.Equal(distance + 100, player.distanceTravelled, 0);
		Assert.True(lowest < -0.9f);
		// Steering left for two seconds leaves the rider near x -16.5 with the bike leaned.
		Driver.Steer(-1, 2);
		Assert.InRange(player.transform.position.x, -16.6f, -16.4f);
		Assert.NotEqual(0, player.bikeTransform.localRotation.z);
		Driver.Key("space");
		Assert.NotNull(GameObject.Find("LightningShot"));
		Assert.False(player.canShoot);
		// After 3.1 seconds the shot is gone, and space fires nothing until Reload.
		Engine.Run(3.1f);
		Driver.Key("space");
		Assert.Null(GameObject.Find("LightningShot"));
		player.Reload();
		Driver.Key("space");
		Assert.NotNull(GameObject.Find("LightningShot"));

		// An electric tile set just under and behind the rider disables turning on the next step.
		Place(Scene.Find<LevelBuilder>("Builder").electricTiles[0], player.transform.position + new Vector3(0, -1, -3));
		Engine.Step();
		Assert.True(player.turningDisabled);
		Driver.Steer(1, 0.5f);
		// Steering right for half a second no longer moves him from x -16.5.
		Assert.InRange(player.transform.position.x, -16.6f, -16.4f);
	}

	[Fact]
	public void GunnerFiresAtTheMouseAndCountsDown(){
		Scene.Load("runner");
		Player player = Scene.StartRun("Tutorial");
		// Stopping the rider keeps the placed objects where the test puts them.
		player.run = false;
		Engine.Run(5);
		PlayerTwo gunner = Scene.Find<PlayerTwo>("Gunner");
		Driver.Aim("Fan", Scene.output);
		Driver.Hold(1);
		// One second of fire at the fan spends 60 of the 500 rounds.
		Assert.Equal(440, gunner.ammo);
		Assert.Equal("440", gunner.ammoTextDisplay.text);
		// The cursor follows the ammo left: 440 shows Crosshair100 and 350 shows Crosshair80.
		Assert.Equal("Crosshair100", Cursor.current.name);
		gunner.ammo = 350;
		Engine.Step();
		Assert.Equal("Crosshair80", Cursor.current.name);
		// A barrel tile is set 30 ahead of the rider so the gunner can aim at its barrel.
		Place(Scene.Find<LevelBuilder>("Builder").barrellTiles[0], player.transform.position + new Vector3(0, -1, 30));
		Engine.Step();
		GameObject barrel = GameObject.Find("Barrel");
		Assert.True(Driver.Aim("Barrel", Scene.output));
		Driver.Hold(0.5f);
		// Half a second of fire destroys the barrel, which then compares as false.
		Assert.False(barrel);
		Driver.Aim("Fan", Scene.output);

		gunner.OilGun();
		Assert.Equal("Oil Gun", gunner.ammoTextHeader.text);
		Driver.Hold(0.5f);
		// Half a second on the oil gun leaves less than 200 rounds.
		Assert.True(gunner.ammo < 200);
		OilPiece spill = Scene.Find<OilPiece>("OilPiece");
		Assert.False(spill.onFire);
		// ShotBarrel sets a spill alight within 0.1 seconds, and the oil type is back to normal
		// 0.1 seconds later.
		gunner.ShotBarrel();
		Driver.Hold(0.1f);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<OilPiece>() != null && g.GetComponent<OilPiece>().onFire);
		Driver.Hold(0.1f);
		Assert.Equal(PlayerTwo.OilType.normal, gunner.oilType);
		// Running out of ammo brings back the laser with 500 rounds within a frame.
		gunner.ammo = 0;
		Driver.Hold(Engine.frameTime);
		Assert.Equal(PlayerTwo.CurrentWeapon.laser, gunner.weapon);
		Assert.Equal(500, gunner.ammo);
	}

	// Crashes the riding rider into a barrel put in his way.
	static void Crash(Player player){
		// Placed 100 ahead first so the tile exists for a step before its parts are moved.
		GameObject barrel = GameObject.Find("Builder").GetComponent<LevelBuilder>().barrellTiles[0];
		GameObject tile = Place(barrel, player.transform.position + new Vector3(0, 0, 100));
		Engine.Step();
		// Moving the parts 1.5 ahead of the rider makes the next step a collision.
		foreach(Transform part in tile.transform) part.position = player.transform.position + new Vector3(0, 0, 1.5f);
		Engine.Step();
	}

	[Fact]
	public void CrashSlowsTimeShowsTheEndScreenSavesTheBestAndStopsTime(){
		Scene.Load("runner");
		Player player = Scene.StartRun("Tutorial");
		Engine.Run(1);
		Crash(player);
		float distance = player.distanceTravelled;
		// The crash slows time to 0.05, and 10.1 seconds later it stops it.
		Assert.Equal(0.05f, Time.timeScale);
		// No best is saved before this run, so it is a record, the old best reads 0 and the saved
		// total becomes 1000 plus this distance.
		Assert.Equal("New Record!", player.endScreenText[0].text);
		Assert.Equal(distance + "", player.endScreenText[1].text);
		Assert.Equal("0", player.endScreenText[3].text);
		Assert.Equal(distance, PlayerPrefs.GetFloat("DistanceTravelled"));
		Assert.Equal(1000 + distance, PlayerPrefs.GetFloat("TotalDistance"));
		Engine.Run(10.1f);
		Assert.Equal(0, Time.timeScale);

		// A restart and an early second crash fall short of the first distance, which stays as the
		// best.
		Driver.Key("r");
		Crash(player);
		Assert.Equal("Distance Travelled", player.endScreenText[0].text);
		Assert.Equal("Best", player.endScreenText[2].text);
		Assert.Equal(distance + "", player.endScreenText[3].text);
	}

	[Fact]
	public void RestartPutsEverythingBackAndShowsTheQueuedHint(){
		Scene.Load("runner");
		Player player = Scene.StartRun("Tutorial");
		Engine.Run(1);
		PlayerTwo gunner = Scene.Find<PlayerTwo>("Gunner");
		// Low ammo and a laser death let the restart be seen to refill ammo and queue the lasers
		// hint.
		gunner.ammo = 20;
		player.LaserHit();
		// Eleven seconds take the end screen past its slowdown to stopped time before r is
		// pressed.
		Engine.Run(11);
		Driver.Key("r");
		Assert.Equal(1, Time.timeScale);
		// The rider is put back near z 258, and the moving objects go to their recorded reset
		// position.
		Assert.InRange(player.transform.position.z, 255, 261);
		Assert.Equal(Scene.Find<MovingObjectsManager>("MovingObjects").resetPosition, GameObject.Find("MovingObjects").transform.position);
		Assert.False(player.endScreen.active || player.dead);
		Assert.True(player.hintText.active);
		Assert.Equal("Maybe those lasers \n can be shot?", player.hintText.text);
		Assert.Equal(500, gunner.ammo);
		Transform level = GameObject.Find("Level").transform;
		// The level is cleared down to one tile, at the builder's original start.
		Assert.Equal(1, level.childCount);
		Assert.Equal(GameObject.Find("Builder").GetComponent<LevelBuilder>().originalStartPosition, level.Cast<Transform>().Single().position);
		// The hint hides again after about two seconds.
		Engine.Run(2.1f);
		Assert.False(player.hintText.active);
	}

	[Fact]
	public void StatsScreenShowsTheSavedStatsAndScores(){
		Scene.Load("runner");
		PlayerPrefs.SetFloat("DistanceTravelled", 812);
		PlayerPrefs.SetInt("FireDeaths", 3);
		// StartRun saves the total of 1000 before the Stats button is clicked, so both totals read
		// 1000.
		Scene.StartRun("Stats");
		Assert.Equal("812", Scene.Find<TextMesh>("DistanceTravelled").text);
		Assert.Equal("1000", Scene.Find<TextMesh>("TotalDistance").text);
		Assert.Equal("3", Scene.Find<TextMesh>("FireDeaths").text);
		Assert.Equal("812", Scene.Find<TextMesh>("BestScore").text);
		Assert.Equal("1000", Scene.Find<TextMesh>("TotalScore").text);
	}

	[Fact]
	public void JukeBoxPlaysARandomTrackThenTheNextAndSlowsOnACrash(){
		Scene.Load("runner");
		Engine.Step();
		JukeBox jukeBox = Scene.Find<JukeBox>("JukeBox");
		// Music starts nearly silent, with one random track, and fades to full volume in half a
		// second.
		Assert.True(AudioListener.volume < 0.1f);
		AudioSource first = jukeBox.music.Single(track => track.playing);
		int index = System.Array.IndexOf(jukeBox.music, first);
		Assert.Equal("Now Playing : " + jukeBox.songInfo[index], jukeBox.displayText.text);
		Engine.Run(0.5f);
		Assert.Equal(1, AudioListener.volume, 1);
		// When the track's length has run, the next track plays and the display drops the old
		// name.
		Engine.Run(jukeBox.trackLength[index]);
		Assert.DoesNotContain(jukeBox.songInfo[index], jukeBox.displayText.text);
		AudioSource next = jukeBox.music.Single(track => track.playing);
		Assert.NotSame(first, next);
		// Slow drops the pitch below 0.2 within a second; Normal brings it back to 1 in half a
		// second.
		jukeBox.Slow();
		Engine.Run(1);
		Assert.True(next.pitch < 0.2f);
		jukeBox.Normal();
		Engine.Run(0.5f);
		Assert.Equal(1, next.pitch);

		// A single track plays again.
		Scene.Load("runner");
		jukeBox = Scene.Find<JukeBox>("JukeBox");
		// With only one track, the next pick can only be the same track, which starts again.
		jukeBox.music = new AudioSource[] { jukeBox.music[0] };
		Engine.Run(jukeBox.trackLength[0] + 1);
		Assert.True(jukeBox.music[0].playing);
	}

	[Fact]
	public void WorldRecordSubmitsItsScoreAndLoadsTheBoard(){
		Scene.Load("runner");
		Scene.StartRun("Stats");
		// Opening the stats lets the board submit its score and load the entries back.
		Assert.Contains(GameObject.Find("WorldRecord").GetComponent<dreamloLeaderBoard>().scores, score => score.playerName == "Jordan" && score.score == 4444);
		Assert.True(Scene.Logged("Leaderboard : Jordan 4444"));
	}

	[Fact]
	public void PlatformPiecesLeapfrogAndLayer12IgnoresItself(){
		Scene.Load("runner");
		Transform[] pieces = Scene.Find<PlatformManager>("Background").platformPieces;
		float first = pieces[0].localPosition.z, second = pieces[1].localPosition.z;
		Engine.Step();
		// The first piece jumps 40 forward on the first step and the second after 0.2 seconds, so
		// the pieces leapfrog one another.
		Assert.Equal(first + 40, pieces[0].localPosition.z, 3);
		Engine.Run(0.2f);
		Assert.Equal(second + 40, pieces[1].localPosition.z, 3);

		GameObject wall = GameObject.Find("LaserWall1");
		// On layer 12, the wall overlapping a piece logs no hit; moved back to layer 0, it does.
		wall.layer = 12;
		wall.transform.position = pieces[5].position;
		Engine.Step();
		Assert.False(Scene.Logged("Hit"));
		wall.layer = 0;
		wall.transform.position = pieces[6].position;
		Engine.Step();
		Assert.True(Scene.Logged("Hit"));
	}

	[Fact]
	public void FanSpinsPushesTheRiderInItsAirAndMovesTowardAClickedButton(){
		Scene.Load("runner");
		Player player = Scene.StartRun("Tutorial");
		player.run = false;
		Fan fan = Scene.Find<Fan>("Fan");
		Quaternion before = fan.fan.rotation;
		// A rider tipped on its side is still pushed along the fan's up.
		player.transform.rotation = Quaternion.Euler(0, 0, 90);
		// At p2 the rider is in the fan's air: the blades turn, the rider dies and is pushed
		// upward.
		player.transform.position = fan.p2.position;
		Engine.Step();
		Assert.NotEqual(before, fan.fan.rotation);
		Assert.True(player.dead);
		Assert.True(player.rigidbody.velocity.y > 0);
		// The rider is moved out of the air before the button is used.
		player.transform.position = new Vector3(-11, 1, 240);
		Engine.Run(4);
		float z = fan.transform.position.z;
		Driver.Click("FanButtonRight", Scene.output);
		Engine.Run(1);
		// A second after the click the fan has moved about 2 further along z, compared to one
		// decimal.
		Assert.Equal(z + 2 + 2 * Engine.frameTime, fan.transform.position.z, 1);
		// Once switched off, the blades still keep turning for at least a second.
		fan.on = false;
		before = fan.fan.rotation;
		Engine.Run(1);
		Assert.NotEqual(before, fan.fan.rotation);
	}
}

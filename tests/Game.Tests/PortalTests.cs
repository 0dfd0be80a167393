/*
 * Signs in through the hosting page with Driver.Login and checks which portal callbacks reach the
 * log. It then checks that scores are posted under the verified user's name. Each test clears
 * GameJoltAPI.postedScores just before the step whose posts it counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Signing in to the portal through the hosting page, and the records posted there.
public class PortalTests {

	[Fact]
	public void PageSignsTheUserInAndRecordsArePostedForThatUser(){
		Scene.Load("runner");
		Engine.Step();
		// With a wrong token, verification logs False and the verified user is never fetched.
		Driver.Login("rider:wrong", Scene.output);
		Assert.True(Scene.Logged("VerifyUserCallback : False"));
		Assert.False(Scene.Logged("GetVerifiedUserCallback"));
		Driver.Login("rider:5f3a9c", Scene.output);
		Assert.True(Scene.Logged("VerifyUserCallback : True"));
		Assert.Equal("GetVerifiedUserCallback : rider", Scene.Find<GUIText>("TestGame").text);
		// Cleared so that Single below counts only the end-screen post of 730.
		GameJoltAPI.postedScores.Clear();
		Scene.Find<Player>("Player").distanceTravelled = 730;
		Scene.Find<Player>("Player").EndScreen();
		Assert.True(Scene.Logged("AddHighscoreCallback : Success = True"));
		Assert.Equal("rider 730", GameJoltAPI.postedScores.Select(s => s.user + " " + s.score).Single());
	}

	[Fact]
	public void FirstStartPostsTheSavedBestOnce(){
		Scene.Load("runner");
		GameJoltAPI.Instance.VerifyUser("gunner", "77b2e1");
		GameJoltAPI.postedScores.Clear();
		// The best is saved after sign-in but before the first step, so the first start posts 640
		// for that user.
		PlayerPrefs.SetFloat("DistanceTravelled", 640);
		Engine.Step();
		Assert.Equal("640", GameJoltAPI.postedScores.Single().score);
		// Reloading level 0 must not post the saved best again, so the count stays at one.
		Application.LoadLevel(0);
		Engine.Run(0.1f);
		Assert.Single(GameJoltAPI.postedScores);
	}
}

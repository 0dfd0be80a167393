/*
 * Checks the builder's tile choice, the menu's opening texts and the stats screen's rereading of
 * saved scores. Builder loads the scene and steps once, so the builder has started before it is
 * returned. Build asks for a given number of tiles and returns the names of the children added
 * after the count taken before.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the runner's jobs rest on.
public class RuleTests {

	static LevelBuilder Builder(){
		Scene.Load("runner");
		Engine.Step();
		return Scene.Find<LevelBuilder>("Builder");
	}

	static string[] Build(LevelBuilder builder, int tiles){
		Transform level = builder.levelContainer;
		int before = level.childCount;
		for(int i = 0; i < tiles; i++) builder.ChooseNewTilePiece();
		// Skip(before) relies on new tiles being appended as the last children of the container.
		return level.Cast<Transform>().Skip(before).Select(tile => tile.name).ToArray();
	}

	[Fact]
	public void NarrowSectionIsEntryLaneTilesThenExitAndTheTutorialLaysOnlyBlankTrack(){
		LevelBuilder builder = Builder();
		builder.trackStyle = LevelBuilder.TrackStyle.left;
		builder.lengthOfNarrowTiles = 2;
		Assert.Equal(new[] { "LeftIn", "LeftLane", "LeftLane", "LeftOut" }, Build(builder, 4));
		Assert.Equal(LevelBuilder.TrackStyle.normal, builder.trackStyle);

		builder.trackStyle = LevelBuilder.TrackStyle.middle;
		builder.showTutorial = true;
		int built = builder.builtPieces;
		Assert.Equal(new[] { "BlankTile", "BlankTile" }, Build(builder, 2));
		Assert.Equal(LevelBuilder.TrackStyle.normal, builder.trackStyle);
		// Blank tutorial track does not count toward builtPieces.
		Assert.Equal(built, builder.builtPieces);
	}

	[Fact]
	public void BlankTileOddsFallFromHalfToAThirdAfter20Pieces(){
		LevelBuilder builder = Builder();
		int blank = 0;
		for(int i = 0; i < 400; i++){
			// The state is reset on every draw, so all 400 draws are taken past 20 pieces with no
			// narrow section due.
			builder.builtPieces = 25;
			builder.tilesSinceLastNarrowPiece = 10;
			builder.trackStyle = LevelBuilder.TrackStyle.normal;
			if(Build(builder, 1)[0] == "BlankTile") blank++;
		}
		// At one third, 400 draws give about 133 blanks; at one half they would give about 200,
		// outside 90 to 160.
		Assert.InRange(blank, 90, 160);
	}

	[Fact]
	public void EveryOpeningTextCanShow(){
		Scene.Load("runner");
		Engine.Step();
		MainMenu menu = Scene.Find<MainMenu>("MainMenu");
		// Thirty random picks under the fixed seed must between them show every text.
		for(int i = 0; i < 30; i++) menu.gameObject.SendMessage("ShowOpeningText");
		Assert.True(menu.openingText.All(text => text.active));
	}

	[Fact]
	public void ScoresCanBeReadAgain(){
		Scene.Load("runner");
		PlayerPrefs.SetFloat("DistanceTravelled", 77);
		Scene.StartRun("Stats");
		GetScore scores = GameObject.Find("StatsScreen").GetComponent<GetScore>();
		Assert.Equal("77", scores.texts[0].text);
		PlayerPrefs.SetFloat("DistanceTravelled", 78);
		// A second call must read the prefs again rather than keep the first text.
		scores.GetScores();
		Assert.Equal("78", scores.texts[0].text);
	}
}

/*
 * Runs the example's Program against the stub engine. Each test starts from Program.Start, feeds
 * typed lines through Program.Run at one frame each, and reads the results back from Engine.scene.
 * Level and Meteor build on each other and retry until the random set-up suits the test. All state
 * sits in static fields of Engine, Input and Application, so every test depends on Start clearing
 * the scene through LoadLevel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Scenes from the example's set-up, run one typed line a frame as the program joins them.
public class GameTests
{
	/// <summary>
	/// List.Find gives null when no object has that name.
	/// </summary>
	static GameObject Find(string name)
	{
		return Engine.scene.Find(o => o.name == name);
	}

	// Runs the frames and returns the sounds played.
	static string Frames(string line, int count)
	{
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter();
		// During Run only AudioSource.PlayOneShot writes to the console, so the captured text
		// holds just the "sound: " lines; Trim drops the last newline, so one sound compares equal
		// to "sound: catch".
		Console.SetOut(heard);
		for (int i = 0; i < count; i++)
		{
			Program.Run(line);
		}
		Console.SetOut(console);
		return heard.ToString().Trim();
	}

	// Again where the gear spawned on the player.
	static MoveCharacter Level()
	{
		Program.Start();
		Program.Run("loadLvl1");
		MoveCharacter player = Find("player").GetComponent<MoveCharacter>();
		// Run("loadLvl1") rebuilds the scene and then steps one frame, so Start, Update and
		// contacts have already run once; a score above 0 means the gear began inside the player's
		// reach.
		return player.score == 0 ? player : Level();
	}

	// A meteor added by a pickup; again where it landed on the player.
	static MeteorController Meteor()
	{
		MoveCharacter player = Level();
		Find("gear").transform.position = player.transform.position;
		// The second frame runs the new meteor's Start and first Update, because an instantiated
		// copy joins the step only from the next frame.
		Frames("", 2);
		return player.lost ? Meteor() : Find("meteor").GetComponent<MeteorController>();
	}

	static void AssertInPlay(Vector3 position)
	{
		// These are the corners the gear is pulled back to in the next test.
		Assert.InRange(position.x, -13f, 13f);
		Assert.InRange(position.y, -7.7f, 9.5f);
		Assert.Equal(5f, position.z);
	}

	[Fact]
	public void EachLoaderButtonLoadsItsScene()
	{
		Program.Start();
		foreach ((string button, string scene) in new[] { ("loadCred", "Credits"), ("loadInstr", "Instructions"), ("loadTitle", "Title"), ("loadLvl1", "lvl1") })
		{
			Program.Run(button);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void GearSpawnsInPlayAndIsPulledBackPastEitherCorner()
	{
		Level();
		Transform gear = Find("gear").transform;
		AssertInPlay(gear.position);
		gear.position = new Vector3(20, -20, 9);
		Frames("", 1);
		// After a single frame the test expects the exact corner with z reset to 5; Vector3
		// equality compares the fields.
		Assert.Equal(new Vector3(13, -7.7f, 5), gear.position);
		gear.position = new Vector3(-20, 20, 0);
		Frames("", 1);
		Assert.Equal(new Vector3(-13, 9.5f, 5), gear.position);
	}

	[Fact]
	public void MeteorMovesAlongOneAxisAtAWholeSpeed()
	{
		MeteorController meteor = Meteor();
		Assert.Contains(meteor.speed, new float[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
		// Exactly one of the four heading flags may be set.
		Assert.Single(new[] { meteor.up, meteor.down, meteor.left, meteor.right }, set => set);
		Vector3 before = meteor.transform.position;
		Frames("", 1);
		float dx = meteor.transform.position.x - before.x, dy = meteor.transform.position.y - before.y;
		// One frame is 1/60 s, so a speed of 3 moves 0.05 along the heading, checked to 3 decimal
		// places.
		Assert.Equal(meteor.speed / 60, meteor.up ? dy : meteor.down ? -dy : meteor.right ? dx : -dx, 3);
		Assert.Equal(0, meteor.up || meteor.down ? dx : dy);
	}

	[Theory]
	[InlineData(0, 9.6f, "up")]
	[InlineData(0, -7.8f, "down")]
	[InlineData(-13.1f, 0, "left")]
	[InlineData(13.1f, 0, "right")]
	public void MeteorTurnsAtEachEdge(float x, float y, string heading)
	{
		MeteorController meteor = Meteor();
		meteor.up = heading == "up";
		meteor.down = heading == "down";
		meteor.left = heading == "left";
		meteor.right = heading == "right";
		// Both the transform and the controller's pos field get the edge position, so they agree
		// whichever one the controller reads.
		meteor.transform.position = meteor.pos = new Vector3(x, y, 5);
		Frames("", 1);
		Vector3 after = meteor.transform.position;
		// Each start point lies just past an edge (9.6 against 9.5, 13.1 against 13), so after one
		// frame the meteor must be nearer the middle with one coordinate unchanged.
		Assert.True(Math.Abs(after.x) + Math.Abs(after.y) < Math.Abs(x) + Math.Abs(y));
		Assert.True(x == after.x || y == after.y);
	}

	[Theory]
	[InlineData("w", 0, 7.7f)]
	[InlineData("s", 0, -7.7f)]
	[InlineData("A", -13f, 0)]
	[InlineData("D", 13f, 0)]
	public void PlayerIsSteeredStopsWhenLetGoAndStaysInsideItsBound(string key, float boundX, float boundY)
	{
		Transform player = Level().transform;
		// Parking the gear in the far corner keeps it out of the player's reach while steering.
		Find("gear").transform.position = new Vector3(-13, 9.5f, 5);
		// Run upper-cases the line before matching key names, so "w" and "W" hold the same key.
		Frames(key, 10);
		Vector3 moved = player.position;
		// This is the dot product with the bound: for "w", 7.7 * y > 1 means y rose above about
		// 0.13.
		Assert.True(moved.x * boundX + moved.y * boundY > 1);
		Frames("", 10);
		Assert.Equal(moved, player.position);
		Frames(key, 100);
		float bound = Math.Abs(boundX + boundY);
		// The other coordinate stays 0, so |x + y| is the distance along the steered axis, which
		// may pass the bound by at most 0.31.
		Assert.InRange(Math.Abs(player.position.x + player.position.y), bound, bound + 0.31f);
		Assert.Equal(5f, player.position.z);
	}

	[Fact]
	public void TouchingTheGearScoresMovesItAndAddsAMeteor()
	{
		MoveCharacter player = Level();
		Transform gear = Find("gear").transform;
		// At 0.5 from the player the squared distance is 0.25, under Engine's limit of 1, so
		// contact begins in this frame.
		gear.position = new Vector3(0.5f, 0, 5);
		Assert.Equal("sound: catch", Frames("", 1));
		Assert.Equal("Score: 1", player.scoreTxt.text);
		Assert.NotEqual(0.5f, gear.position.x);
		AssertInPlay(gear.position);
		Assert.Single(Engine.scene, o => o.tag == "meteor");
	}

	[Fact]
	public void TouchingAMeteorEndsTheRound()
	{
		MeteorController meteor = Meteor();
		MoveCharacter player = Find("player").GetComponent<MoveCharacter>();
		Vector3 at = player.transform.position;
		// At speed 0 the meteor stays on the player for the frame.
		meteor.speed = 0;
		meteor.transform.position = at;
		Assert.Equal("sound: end", Frames("", 1));
		Assert.Equal(at, Find("explosion").transform.position);
		Assert.True(player.lost);
		Frames("d", 10);
		// After losing, steering leaves x and y alone, and the test expects z at 15.
		Assert.Equal(new Vector3(at.x, at.y, 15), player.transform.position);
	}

	[Fact]
	public void MenuButtonShowsOnlyAfterLosingAndLoadsTitleOnAClickInsideIt()
	{
		MoveCharacter player = Level();
		Program.Run("click 400 530");
		Assert.Equal("lvl1", Application.loadedLevelName);
		// The flag is set directly; clicks at (400, 530) and (200, 530) tell a point inside the
		// button from one outside it.
		player.lost = true;
		Program.Run("click 200 530");
		Assert.Equal("lvl1", Application.loadedLevelName);
		Program.Run("click 400 530");
		Assert.Equal("Title", Application.loadedLevelName);
	}
}

/*
 * Drives the example program's command handler and then reads the scripts' state straight from
 * their static instances and public fields. Every test begins with a load command, which clears
 * the level list and rebuilds it. Other static state lives on between tests, so tests reset the
 * prefs or the quit flag where they depend on them. play skips the screen, so its result holds
 * only messages such as sounds, unknown commands and logged exceptions.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests that share the engine's static state run one at a time.
public class JobTests {

	// Types the commands into the example program and returns what it printed besides the screen.
	static string play (params string[] lines) {
		// A new writer on each call means the returned text covers only this call's commands.
		var output = new StringWriter();
		System.Console.SetOut(output);
		// Main is not run here, so the build hook that LoadLevel calls has to be set by hand.
		Application.build = Program.build;
		foreach (var line in lines) Program.run(line);
		return output.ToString();
	}

	[Fact]
	public void autoRunRampsTheForceUpTo200 () {
		play("load 1", "frames 10");
		var pm = PlayerMove._instance;
		Assert.Equal(130.1, pm.moveForce, 3);
		Assert.True(pm.transform.position.x > 0);
		// Starting just under the cap checks that two more frames settle on 200 and do not pass
		// it.
		pm.moveForce = 199.995f;
		play("frames 2");
		Assert.Equal(200, pm.moveForce);
	}

	[Fact]
	public void wallClingsAndSlidingEndsOffTheWallOrOnGround () {
		play("load 1", "frames 5", "hit wall");
		var pm = PlayerMove._instance;
		Assert.Equal(0, pm.rigidbody2D.velocity.x);
		Assert.Equal(6, pm.rigidbody2D.gravityScale);
		// Leaving the ground first makes the click act in the air against the wall, where the
		// player slides with no sideways speed.
		play("leave ground", "click onChangeDir", "frames 1");
		Assert.True(pm.isSlide);
		Assert.Equal(0, pm.rigidbody2D.velocity.x);
		play("hit ground", "frames 1");
		Assert.True(pm.isGround);
		Assert.False(pm.isSlide);
		play("leave ground", "click onChangeDir", "leave wall", "frames 1");
		Assert.False(pm.isSlide);
		Assert.Equal(10, pm.rigidbody2D.gravityScale);
	}

	[Fact]
	public void changeDirFacesAwayFromTheWallOnEitherSide () {
		Assert.DoesNotContain("Exception", play("load 1", "click onChangeDir"));
		var pm = PlayerMove._instance;
		Assert.Equal(1, pm.transform.localScale.x);
		play("hit wall", "click onChangeDir");
		Assert.True(pm.isSlide);
		Assert.Equal(-1, pm.transform.localScale.x);
		// Moving the player to x 11 puts it beyond the wall, which build places at x 10, so facing
		// flips back to 1.
		pm.transform.position = new Vector3(11, 0, 0);
		play("click onChangeDir");
		Assert.Equal(1, pm.transform.localScale.x);
	}

	[Fact]
	public void pauseMenuShowsCancelsReplaysAndExits () {
		play("load 1", "frames 5", "click showPauseMenu");
		var menu = PlayerMove._instance.pauseMenu;
		Assert.True(menu.activeSelf);
		Assert.True(PlayerMove._instance.isPause);
		play("click cancel");
		Assert.False(menu.activeSelf);
		play("click replayButton");
		Assert.Equal(0, PlayerMove._instance.transform.position.x);
		play("click exitGame");
		Assert.True(Application.quit);
		// The quit flag is static and would end the program's input loop, so it is cleared for
		// later tests.
		Application.quit = false;
	}

	[Fact]
	public void obstacleHitShowsTheGameOverMenu () {
		play("load 1", "frames 10", "hit redObs", "frames 1");
		var pm = PlayerMove._instance;
		Assert.True(pm.gameoverMenu.activeSelf);
		Assert.False(pm.pauseButton.activeSelf || pm.pauseMenu.activeSelf);
		play("frames 1");
		Assert.Equal(0, pm.moveForce);
	}

	[Fact]
	public void rewardRotatesAndOnceTakenIsGoneWithTheCollectSound () {
		play("load 1", "frames 5");
		// The stub adds angles without wrapping, so a turn in the negative direction reads as
		// below zero.
		Assert.True(Program.find<RewardRotate>().transform.eulerAngles.z < 0);
		Assert.Contains("sound: collect", play("take", "frames 1"));
		Assert.Null(Program.find<RewardRotate>());
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void spawnerPlacesOneObstacleAtItsPlaceBesideItself (int level) {
		play("load " + level);
		var spawner = Application.level.Single(g => g.name == "spawner");
		play("frames 1");
		var obstacle = Application.level.Single(g => g.tag.EndsWith("Obs"));
		Assert.Contains(obstacle.tag, Program.prefabs.Select(p => p.tag));
		// 20 is the spawner's own x in build, and the parent check matches the track object the
		// spawner hangs under.
		Assert.Equal(20, obstacle.transform.position.x);
		Assert.Same(spawner.transform.parent, obstacle.transform.parent);
	}

	[Fact]
	public void greenObstacleIsColouredGreen () {
		play("load 1");
		// Leaving only the green prefab makes sure that the spawned obstacle is the one that
		// carries the green script.
		Program.find<ceshi>().obs = Program.prefabs.Take(1).ToArray();
		play("frames 2");
		Assert.Equal(Color.green, Application.level.Single(g => g.tag == "greenObs").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void hardRunStopsOnceTheLevelIsOver () {
		play("load 2", "frames 10");
		var hm = hardPlayerMove._instance;
		Assert.True(hm.hardMoveForce > 130);
		Assert.True(hm.transform.position.x > -48.1f);
		play("hit grayObs", "frames 2");
		Assert.Equal(0, hm.hardMoveForce);
	}

	[Fact]
	public void distanceLabelIsMeasuredFromTheStart () {
		play("load 2", "frames 10");
		var x = hardPlayerMove._instance.transform.position.x;
		// Level 2 starts the player at x -48.1, so adding 48.1 gives the distance run so far.
		Assert.Equal("当前记录: " + (x + 48.1f).ToString("f2"), hardGameController._instance.hardDisLabel.text);
	}

	[Fact]
	public void overShowsTheRecordAndTheBestOnlyGrows () {
		// PlayerPrefs keeps its values in memory for the whole run, so the best distance is reset
		// to 0 before this test.
		PlayerPrefs.SetFloat("bestHardDistance", 0);
		play("load 2", "frames 20", "hit redObs", "frames 1");
		var best = PlayerPrefs.GetFloat("bestHardDistance");
		Assert.True(hardGameController._instance.overMenu.activeSelf);
		Assert.Equal(hardGameController._instance.hardDistance, best);
		play("click playAgain", "frames 2", "hit redObs", "frames 1");
		Assert.Equal(best, PlayerPrefs.GetFloat("bestHardDistance"));
		Assert.EndsWith("最好记录: " + best.ToString("f2"), hardGameController._instance.recordHardLabel.text);
	}

	[Fact]
	public void returnGameLoadsTheStartAndQuitGameQuits () {
		play("load 2", "click returnGame");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Application.level);
		play("load 2", "click quitGame");
		Assert.True(Application.quit);
		Application.quit = false;
	}
}

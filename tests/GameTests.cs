/*
 * Plays whole games through Play's typed commands and checks the scene objects, PlayerPrefs and
 * printed output that result. Each test starts with Play.Game, which boots and clicks into the
 * game scene. Throws drag the bird by world units, which Play.Pixels turns into screen pixels, and
 * Land and Miss build on Throw to reach a landing or a fall. The tests run one at a time because
 * Play keeps a single shared output writer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	const string Tip = "Touch, drag, then release\nto fly to next pole";

	/// <summary>
	/// Matches by name prefix, so clones such as "cloud1(Clone)" count, and "mountain" covers both
	/// the mountain1 and mountain2 variants.
	/// </summary>
	static int Count(string kind)
	{
		return Engine.objects.Count(o => o.name.StartsWith(kind));
	}

	[Fact]
	public void SetupLaysOutTheSceneryThatMovesAndLaysMoreWhenSomeLeavesTheScreen()
	{
		Play.Game();
		// The expected counts follow the order of the second array: twenty mountains, twenty trees
		// and mills together, twenty clouds, 150 water pieces, twenty ground pieces and twenty
		// poles.
		Assert.Equal(new[] { 20, 20, 20, 150, 20, 20 }, new[] { Count("mountain"), Count("greenTree") + Count("mill"), Count("cloud1"), Count("water"), Count("ground"), Count("pole") });
		Transform cloud = GameObject.Find("cloud1(Clone)").transform, water = GameObject.Find("water1(Clone)").transform;
		// Either mountain variant may be the one laid out, so the lookup falls back to mountain2
		// when no mountain1 clone exists.
		Transform mountain = GameObject.Find("mountain1(Clone)")?.transform ?? GameObject.Find("mountain2(Clone)").transform;
		GameObject.Find("_gameSetup").SendMessage("SetTrees", 60);
		Vector3 cloudAt = cloud.position, waterAt = water.position, mountainAt = mountain.position;
		// A one-unit backward drag throws the bird; a moment later clouds have moved left, the
		// water has bobbed and the mountain has moved right of where each started.
		Play.Throw(-1, 0);
		Play.Do("wait 0.3");
		Assert.True(cloud.position.x < cloudAt.x);
		Assert.NotEqual(waterAt.y, water.position.y);
		Assert.True(mountain.position.x > mountainAt.x);
		// Assert.All passes on an empty list, so the check after it makes sure at least one mill
		// exists.
		Assert.All(Engine.Components<mill>(), mill => Assert.NotEqual(0, mill.transform.rotation.z));
		Assert.NotEmpty(Engine.Components<mill>());

		Play.Do("wait 2");
		// The edge is three units right of the camera centre, taken before the camera jumps 30
		// units ahead; every pole laid again must end up at or beyond it.
		float last = Engine.Components<poles>().Max(p => p.transform.position.x), edge = Camera.main.transform.position.x + 3;
		Camera.main.transform.position = Camera.main.transform.position + new Vector3(30, 0, 0);
		Play.Do("wait 0.1");
		// The totals stay at twenty after the jump, while the farthest pole now lies further right
		// than before.
		Assert.Equal(20, Count("pole"));
		Assert.Equal(20, Count("mountain"));
		Assert.All(Engine.Components<poles>(), p => Assert.True(p.transform.position.x >= edge));
		Assert.True(Engine.Components<poles>().Max(p => p.transform.position.x) > last);
	}

	[Fact]
	public void TheBirdIsDraggedWithinOneUnitAndThrownWithSoundSmokeAndTheCameraFollowing()
	{
		Play.Game();
		slingshot slingshot = Play.Find<slingshot>("slingshot");
		Transform bird = GameObject.Find("bird").transform;
		// A drag of three units down and left goes past reach, so the bird is held one unit from
		// the slingshot's mid point, checked to three decimals.
		Play.Do("down " + Play.Pixels(bird.position), "move " + Play.Pixels(bird.position + new Vector3(-3, -3, 0)));
		Assert.Equal(1, Vector3.Distance(bird.position, slingshot.mid), 3);
		Assert.Equal(bird.position, slingshot.leftRenderer.positions[1]);

		Assert.Contains("sound: throwSound", Play.Do("up", "wait 0.5"));
		Assert.Equal(2, slingshot.state);
		Assert.NotEmpty(Engine.Components<smoke>());
		Assert.All(Engine.Components<smoke>(), s => Assert.Equal(0.1922f, s.GetComponent<SpriteRenderer>().color.r));
		// After the throw the camera leads the bird by 1.2 units on x.
		Assert.Equal(bird.position.x + 1.2f, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void ReleasingInFrontOfTheMiddlePutsTheBirdBack()
	{
		Play.Game();
		// Releasing half a unit in front of the middle does not throw: the state is back to 0 and
		// the bird returns to waitPos.
		Play.Throw(0.5f, 0);
		Assert.Equal(0, Play.Find<slingshot>("slingshot").state);
		Assert.Equal(GameObject.Find("waitPos").transform.position, GameObject.Find("bird").transform.position);
	}

	[Fact]
	public void ALandingTakesThePolesPassedAndTheNextThrowStartsFromThatPole()
	{
		Play.Game();
		Play.Land();
		bird bird = Play.Find<bird>("bird");
		Assert.Equal(1, bird.score);
		Assert.Equal(0, Play.Find<slingshot>("slingshot").state);
		Assert.NotNull(Play.Drawn("1"));
		Assert.NotNull(Play.Drawn("+1"));
		// The pole nearest the bird by squared x distance is the one it landed on, and the
		// slingshot must have moved to that pole's x.
		Transform pole = Engine.Components<poles>().OrderBy(p => Mathf.Pow(p.transform.position.x - bird.transform.position.x, 2)).First().transform;
		Assert.Equal(pole.position.x, Play.Find<slingshot>("slingshot").transform.position.x);
		Assert.Equal(GameObject.Find("waitPos").transform.position, bird.transform.position);

		// A second landing, thrown from the new pole, adds one more point.
		Play.Land();
		Assert.Equal(2, bird.score);
	}

	[Fact]
	public void TheTipShowsOnTheFirstGameAfterTheMenuOnlyAndFadesOnceTheBirdIsPulled()
	{
		Play.Game();
		Assert.NotNull(Play.Drawn(Tip));
		Vector3 bird = GameObject.Find("bird").transform.position;
		// A pull of only 0.1 units starts the tip fading: after half a second its alpha is under
		// 0.3, and by 1.1 seconds the tip object is gone.
		Play.Do("down " + Play.Pixels(bird), "move " + Play.Pixels(bird + new Vector3(-0.1f, 0, 0)), "wait 0.5");
		Assert.True(Play.Find<SpriteRenderer>("tip").color.a < 0.3f);
		Play.Do("wait 0.6");
		Assert.Null(GameObject.Find("tip"));

		Play.Do("move " + Play.Pixels(bird), "up");
		Play.Miss();
		Play.Do("click replayButton", "wait 1");
		// After a replay the tip stays parked at x -100 and its text is not drawn.
		Assert.Equal(-100, GameObject.Find("tip").transform.position.x);
		Assert.Null(Play.Drawn(Tip));
	}

	[Fact]
	public void AMissFallsIntoTheWaterEndsTheGameAndRewindsTheBirdOntoTheSlingshot()
	{
		Play.Game();
		slingshot slingshot = Play.Find<slingshot>("slingshot");
		// The weak 0.36-unit pull drops into the water within 0.7 seconds. A second later the
		// state is back at 0 and the bird sits at waitPos again.
		Play.Throw(-0.36f, 0);
		Play.Do("wait 0.7");
		Assert.True(Play.Find<bird>("bird").gameOver);
		Assert.Equal(4, slingshot.state);
		Assert.NotNull(Play.Drawn("YOU LOST"));
		Play.Do("wait 1");
		Assert.Equal(0, slingshot.state);
		Assert.Equal(GameObject.Find("waitPos").transform.position, GameObject.Find("bird").transform.position);
	}

	[Fact]
	public void TheAimButtonTakesAnAimAndDrawsThePathOnlyWhileAimsAreLeft()
	{
		Play.Game();
		// One aim is spent from the first-start stock of three, leaving two, and the path is drawn
		// with 50 points.
		Assert.Contains("sound: aimSound", Play.Do("click aimButton", "wait 0.1"));
		Assert.Equal(2, PlayerPrefs.GetInt("aims"));
		LineRenderer path = Play.Find<slingshot>("slingshot").trajectoryRenderer;
		Assert.True(path.enabled);
		Assert.Equal(50, path.positions.Length);

		// After a fresh boot with aims set to zero, the game is entered without the aim button
		// being drawn.
		Play.Boot();
		Play.Do("wait 1");
		PlayerPrefs.SetInt("aims", 0);
		Play.Do("click playButton", "wait 1");
		Assert.Null(Play.Drawn("aimButton"));
	}

	[Fact]
	public void HoldingTheArrowLooksAheadAndLettingGoComesBack()
	{
		Play.Game();
		// Holding this screen point for two seconds puts the camera seven units ahead of the bird
		// and parks the tip at x -100; letting go brings both back to x 0 within a second.
		Play.Do("down 432 752", "wait 2");
		Transform view = Camera.main.transform;
		Assert.Equal(GameObject.Find("bird").transform.position.x + 7, view.position.x, 3);
		Assert.Equal(-100, GameObject.Find("tip").transform.position.x);
		Play.Do("up", "wait 1");
		Assert.Equal(0, view.position.x);
		Assert.Equal(0, GameObject.Find("tip").transform.position.x);
	}

	[Fact]
	public void EscapePausesAndResumesAndHomeGoesToTheMenu()
	{
		Play.Game();
		AudioSource music = Play.Find<AudioSource>("bg");
		Play.Do("key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(music.paused);
		Play.Do("click resumeButton", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(music.paused);
		// Two Escapes pause and then resume, leaving timeScale at 1; the pause menu's home button
		// then loads the menu scene.
		Play.Do("key Escape", "key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene: menu", Play.Do("key Escape", "click homeButton", "wait 0.5"));
	}

	[Fact]
	public void OnReplayTheMusicGoesOnWhereItWas()
	{
		Play.Game();
		Play.Miss();
		float played = Play.Find<AudioSource>("bg").time;
		Play.Do("click replayButton", "wait 1");
		Assert.Equal("main", Engine.scene);
		// The music keeps its position across the replay: after the one-second wait, bg's time is
		// about one second later, checked to one decimal.
		Assert.Equal(played + 1.0f, Play.Find<AudioSource>("bg").time, 1);
	}
}

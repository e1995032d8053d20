/*
 * Checks the game-over screen end to end: each test starts a game, lands or misses throws, then
 * checks what the last frame drew, object positions, PlayerPrefs and the scores reported to
 * Social. Commands use the console player's text, where "wait S" runs S×60 frames.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
	[Fact]
	public void TheMenuShowsTheScoreAndKeepsTheHighestAndReportsOncePerGameOver()
	{
		Play.Game();
		Play.Land();
		Play.Miss();
		// The game-over menu shows by moving its object to the camera's x; -100 is where the scene
		// parks hidden objects.
		Assert.Equal(Camera.main.transform.position.x, GameObject.Find("gameOver").transform.position.x);
		Assert.Equal(0, GameObject.Find("Ads").transform.position.x);
		Assert.NotNull(Play.Drawn("YOU LOST"));
		Assert.NotNull(Play.Drawn("Score\n1"));
		Assert.NotNull(Play.Drawn("Highest\n1"));
		// Scores are appended once per game over, so the second miss adds 0 after 1 rather than
		// replacing it.
		Assert.Equal(new long[] { 1 }, Social.scores["LEADERBOARD_ID"]);

		Play.Do("click replayButton", "wait 1");
		Play.Miss();
		Assert.NotNull(Play.Drawn("Score\n0"));
		Assert.NotNull(Play.Drawn("Highest\n1"));
		Assert.Equal(new long[] { 1, 0 }, Social.scores["LEADERBOARD_ID"]);
	}

	[Fact]
	public void TheStarsGoByTheScore()
	{
		Play.Game();
		Play.Miss();
		bird bird = Play.Find<bird>("bird");
		// Each pair sets a score and the star sprite expected for it; pairs such as 19 and 20 sit
		// either side of a step.
		foreach ((float score, string stars) in new[] { (4f, "star0"), (5f, "star1"), (19f, "star1"), (20f, "star2"), (50f, "star3"), (100f, "star4"), (299f, "star4"), (300f, "star5") })
		{
			bird.score = score;
			// 0.1 s is 6 frames, so the changed score is read by an Update before the sprite is
			// checked.
			Play.Do("wait 0.1");
			Assert.Equal(stars, Play.Find<SpriteRenderer>("stars").sprite.name);
		}
	}

	[Fact]
	public void ASaveLetsThePlayerGoOnWhileSavesAreLeft()
	{
		Play.Game();
		Play.Miss();
		Assert.NotNull(Play.Drawn("3"));
		Assert.Contains("sound: saveSound", Play.Do("click saveButton", "wait 0.1"));
		Assert.Equal(2, PlayerPrefs.GetInt("save"));
		Assert.False(Play.Find<bird>("bird").gameOver);
		Assert.Equal(-100, GameObject.Find("gameOver").transform.position.x);
		Play.Land();
		Assert.Equal(1, Play.Find<bird>("bird").score);

		// saved while it is still being rewound, the bird is put back on the slingshot
		Play.Throw(-0.36f, 0);
		Play.Do("wait 0.7");
		// State 4 is what bird sets on a miss, so the next save comes while the bird is still
		// being rewound.
		Assert.Equal(4, Play.Find<slingshot>("slingshot").state);
		Play.Do("click saveButton", "wait 0.1");
		Play.Land();
		Assert.Equal(2, Play.Find<bird>("bird").score);

		PlayerPrefs.SetInt("save", 0);
		Play.Miss();
		Assert.NotNull(Play.Drawn("YOU LOST"));
		Assert.Null(Play.Drawn("saveButton"));
		// the lost game takes no more throws, nor an aim
		Assert.Null(Play.Drawn("aimButton"));
		Play.Land();
		Assert.Equal(2, Play.Find<bird>("bird").score);
		Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void ReplayReloadsTheGameAndHomeAndEscapeGoToTheMenu()
	{
		Play.Game();
		Play.Miss();
		Assert.EndsWith("sound: buttonSound\n", Play.Do("click replayButton"));
		Assert.Contains("scene: main", Play.Do("wait 0.5"));
		Play.Miss();
		Assert.Contains("scene: menu", Play.Do("click homeButton", "wait 0.5"));
		Play.Do("wait 1", "click playButton", "wait 1");
		Play.Miss();
		Assert.Contains("scene: menu", Play.Do("key Escape"));
	}

	[Fact]
	public void TheLeaderboardShowsTheReportedScoresAndShareSharesTheScore()
	{
		Play.Game();
		Play.Land();
		Play.Miss();
		Assert.Contains("leaderboard LEADERBOARD_ID: 1\n", Play.Do("click leaderboardButton", "wait 0.5"));
		Assert.Equal(-100, GameObject.Find("leaderboard").transform.position.x);
		// Share passes its text through Uri.EscapeDataString, so commas, spaces and the newline
		// show as %2C, %20 and %0A.
		Assert.Contains("url: sms:?body=Hey%2C%20I%20scored%201%20in%20SLINGSHOT%20BIRDS.%20Can%20you%20beat%20me%3F%0Ahttps%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.game%26hl%3Den\n",
			Play.Do("click shareButton", "wait 0.5"));
	}
}

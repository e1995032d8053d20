/*
 * Boots to the menu and checks its layout, the first-start stock, the buttons and the scene
 * changes through what Play.Do prints.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitleAndButtonsSlideInAndTheFirstStartSetsTheStockOnce()
	{
		Play.Boot();
		// show prints the drawn labels and buttons with their rects, and the stored preferences;
		// after two seconds the slide-in is done and the first start has stocked three aims,
		// twenty candies and three saves.
		string shown = Play.Do("wait 2", "show");
		Assert.Contains("label SLINGSHOT\\n at (0, 50, 480x266)", shown);
		Assert.Contains("label \\nBIRDS at (0, 50, 480x266)", shown);
		Assert.Contains("button playButton at (120, 280, 240x240)", shown);
		Assert.Contains("aims=3, candies=20, firstTime=1, save=3", shown);

		// Setting candies to 5 and then coming back to the menu from the shop shows that the stock
		// is not written a second time.
		PlayerPrefs.SetInt("candies", 5);
		Play.Do("click shopButton", "wait 1", "click backButton", "wait 1");
		Assert.Equal("menu", Engine.scene);
		Assert.Equal(5, PlayerPrefs.GetInt("candies"));
	}

	[Fact]
	public void PlayLoadsTheGameAndShopAndPrizeLoadTheirScenesAfterTheClickSound()
	{
		Play.Boot();
		// Play sounds the click, starts the music and loads main straight away. The shop and prize
		// buttons instead stay in the menu for half a second after their click sound.
		Assert.EndsWith("click playButton\nsound: buttonSound\nsound: bgMusic\nscene: main\n", Play.Do("wait 2", "click playButton"));

		foreach ((string button, string scene) in new[] { ("shopButton", "shop"), ("prizeButtonBG", "spin"), ("prizeButton", "spin") })
		{
			Play.Boot();
			Assert.EndsWith("click " + button + "\nsound: buttonSound\n", Play.Do("wait 2", "click " + button));
			Assert.Equal("menu", Engine.scene);
			Assert.Equal("scene: " + scene + "\n", Play.Do("wait 0.5"));
		}
	}

	[Fact]
	public void TheSoundButtonMutesAfterItsSoundAndTheNoSoundButtonUnmutes()
	{
		Play.Boot();
		// Muting comes after the button's sound: right after the click audio still plays, half a
		// second later mute is stored and the listener paused, and noSoundButton takes the sound
		// button's place.
		Play.Do("wait 2", "click soundButton");
		Assert.False(AudioListener.pause);
		Play.Do("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("mute"));
		Assert.True(AudioListener.pause);
		Assert.Contains("no button soundButton", Play.Do("click soundButton"));

		Play.Do("click noSoundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("mute"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void RateOpensTheStorePageAndEscapeResetsTheSignInAndQuits()
	{
		Play.Boot();
		Assert.EndsWith("url: market://details?id=com.example.game\n", Play.Do("wait 2", "click rateButton", "wait 0.5"));

		PlayerPrefs.SetInt("signin", 1);
		// The Escape command returns false here and clears the stored signin flag.
		Assert.False(Player.Command("key Escape"));
		Assert.Equal(0, PlayerPrefs.GetInt("signin"));
	}

	[Fact]
	public void ThePrizeButtonWobblesOnlyWhileASpinIsAvailable()
	{
		Play.Boot();
		// While a spin is available the prize button's angle changes from frame to frame; storing
		// the current time under "time" stops it at angle 0.
		Play.Do("wait 0.3");
		float first = Play.Drawn("prizeButton").angle;
		Play.Do("wait 0.3");
		Assert.NotEqual(first, Play.Drawn("prizeButton").angle);

		PlayerPrefs.SetString("time", System.DateTime.Now.ToString());
		Play.Do("wait 0.3");
		Assert.Equal(0, Play.Drawn("prizeButton").angle);
	}
}

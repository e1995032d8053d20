/*
 * Opens the shop with a chosen candy count and checks buying, unlocking, selecting and scrolling
 * through clicks and the stored PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Candies are set after the menu's first start has written its stock and before entering the
	/// shop, so each test begins with exactly that many.
	/// </summary>
	static void Shop(int candies)
	{
		Play.Boot();
		Play.Do("wait 1");
		PlayerPrefs.SetInt("candies", candies);
		Play.Do("click shopButton", "wait 1");
	}

	[Fact]
	public void AnAimOrASaveIsBoughtWithEnoughCandiesAndOtherwiseTheErrorSoundPlays()
	{
		Shop(20);
		// An aim costs ten candies: 20 becomes 10 and aims go from 3 to 4. The second buy button,
		// for a save, then fails with ten left and changes nothing.
		Assert.Contains("sound: buySound", Play.Do("click buyButton"));
		Assert.Equal(4, PlayerPrefs.GetInt("aims"));
		Assert.Equal(10, PlayerPrefs.GetInt("candies"));
		Assert.NotNull(Play.Drawn("You have: 4"));

		Assert.Contains("sound: errorSound", Play.Do("click buyButton 2"));
		Assert.Equal(3, PlayerPrefs.GetInt("save"));
		Assert.Equal(10, PlayerPrefs.GetInt("candies"));
	}

	[Fact]
	public void AnUnlockedBirdIsSelectedAndFliesInTheGameInItsColour()
	{
		Shop(100);
		// Unlocking the first bird spends all 100 candies, and the next unlock click, with none
		// left, plays the error sound and leaves poly locked.
		Assert.Contains("sound: cockSound", Play.Do("click unlockButton", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("cock"));
		Assert.Equal(0, PlayerPrefs.GetInt("candies"));
		Assert.Contains("sound: errorSound", Play.Do("click unlockButton", "wait 0.1"));
		Assert.Equal(0, PlayerPrefs.GetInt("poly"));

		Assert.Contains("sound: selectSound", Play.Do("click selectButton", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("bird"));
		// After the select click, the select button is drawn in the left half of the screen.
		Assert.True(Play.Drawn("selectButton").rect.x < Screen.width / 2);

		// In the game the chosen bird's idle sprite and path colour are used, and after a throw
		// its active sprite and matching smoke colour appear.
		Play.Do("key Escape", "wait 1", "click playButton", "wait 1");
		Assert.Equal("cockIdle", Play.Find<SpriteRenderer>("bird").sprite.name);
		Assert.Equal(0.4431f, Play.Find<slingshot>("slingshot").trajectoryRenderer.startColor.g);
		Play.Throw(-1, -1);
		Assert.Equal("cockActive", Play.Find<SpriteRenderer>("bird").sprite.name);
		Play.Do("wait 0.1");
		Assert.Equal(0.4431f, GameObject.Find("smoke(Clone)").GetComponent<SpriteRenderer>().color.g);
	}

	[Fact]
	public void ATouchScrollsTheLowerRowsIntoReachAndBackAndEscapeGoToTheMenu()
	{
		Shop(1000);
		// The fourth unlock button starts below the visible area; a 500-pixel upward swipe scrolls
		// to 240, which brings it into reach and pushes the buy button off the top.
		Assert.Contains("unlockButton is off the screen", Play.Do("click unlockButton 4"));
		Play.Do("swipe -500");
		Assert.Equal(240, Play.Find<shop>("shop").scrollPosition.y);
		Assert.Contains("sound: owlSound", Play.Do("click unlockButton 4"));
		Assert.Equal(1, PlayerPrefs.GetInt("yellow"));
		int candies = PlayerPrefs.GetInt("candies");

		Assert.Contains("buyButton is off the screen", Play.Do("click buyButton"));
		Assert.Contains("scene: menu", Play.Do("click backButton", "wait 0.5"));
		// Leaving by the back button keeps aims at 3 and candies as they were, and Escape also
		// returns from the shop to the menu.
		Assert.Equal(3, PlayerPrefs.GetInt("aims"));
		Assert.Equal(candies, PlayerPrefs.GetInt("candies"));
		Play.Do("wait 1", "click shopButton", "wait 1");
		Assert.Contains("scene: menu", Play.Do("key Escape"));
	}
}

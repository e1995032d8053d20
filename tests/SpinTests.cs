/*
 * Opens the prize wheel from the menu and follows a spin through to its prize, the taking of that
 * prize and the hour-long wait before the next spin.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpinTests
{
	static spin Wheel()
	{
		Play.Boot();
		Play.Do("wait 1", "click prizeButtonBG", "wait 1");
		return Play.Find<spin>("wheel");
	}

	[Fact]
	public void TheWheelSpinsOnceAnHourTurnsStopsAndShowsThePrize()
	{
		spin wheel = Wheel();
		// One second in, the wheel is still turning; five seconds later it has stopped dead and
		// drawn its prize text, its alpha is dimmed to 0.25 and the spin button is off screen.
		Assert.Contains("sound: spinSound", Play.Do("click spinButton", "wait 1"));
		Assert.True(wheel.isSpinning);
		Assert.Contains("sound: prizeSound", Play.Do("wait 5"));
		Assert.Equal(0, wheel.GetComponent<Rigidbody2D>().angularVelocity);
		Assert.NotNull(Play.Drawn(wheel.prize));
		Assert.False(wheel.isAvailable);
		Assert.Equal(0.25f, wheel.GetComponent<SpriteRenderer>().color.a);
		Assert.Contains("spinButton is off the screen", Play.Do("click spinButton"));
	}

	[Fact]
	public void ThePrizeIsTakenOnceThenPlayAndAnHourCountdownShow()
	{
		spin wheel = Wheel();
		Play.Do("click spinButton", "wait 6");
		// Maps each prize text to the preference it raises and by how much, so the gain can be
		// checked whatever the wheel lands on.
		Dictionary<string, (string, int)> prizes = new Dictionary<string, (string, int)> {
			{ "$1", ("candies", 1) }, { "$10", ("candies", 10) }, { "$50", ("candies", 50) }, { "$1000", ("candies", 1000) },
			{ "1 AIM", ("aims", 1) }, { "5 AIM", ("aims", 5) }, { "1 HEAL", ("save", 1) }, { "3 HEAL", ("save", 3) } };
		(string key, int amount) = prizes[wheel.prize];
		int before = PlayerPrefs.GetInt(key);
		// Take is clicked twice, but the preference rises by a single prize.
		Assert.Contains("Take", Play.Do("click takeButton", "wait 0.1", "click takeButton", "wait 1"));
		Assert.Equal(before + amount, PlayerPrefs.GetInt(key));
		Assert.NotNull(Play.Drawn("Available in:"));
		// The countdown starts just under an hour, so it reads 59 minutes and fifty-some seconds.
		Assert.Contains(Engine.lastDrawn, d => d.text.StartsWith("59 : 5"));
		Assert.NotNull(Play.Drawn("shopButton"));
		Assert.Contains("scene: main", Play.Do("click playButton", "wait 0.5"));

		// A second visit can leave by the back button or by Escape, and each one loads the menu.
		Wheel();
		Assert.Contains("scene: menu", Play.Do("click backButton", "wait 0.5"));
		Play.Do("wait 1", "click prizeButtonBG", "wait 1");
		Assert.Contains("scene: menu", Play.Do("key Escape"));
	}
}

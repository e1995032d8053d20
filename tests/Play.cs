using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the player's typed commands, as a user does, keeping what it prints.
static class Play
{
	/// <summary>
	/// Each Boot replaces the writer, so no output carries over from the previous test.
	/// </summary>
	static StringWriter output;

	public static void Boot()
	{
		output = new StringWriter();
		Player.Boot(output);
	}

	// Runs the commands and returns what they printed.
	public static string Do(params string[] commands)
	{
		// Offset into the output before these commands, so only their own lines come back.
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) Player.Command(command);
		return output.ToString().Substring(start);
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// Boots and plays, past the sliding in of the game's buttons.
	public static void Game()
	{
		Boot();
		Do("wait 1", "click playButton", "wait 1");
	}

	// Screen pixels, from the top left, of a point of the world.
	public static string Pixels(Vector3 p)
	{
		Vector3 c = Camera.main.transform.position;
		// 80 pixels per world unit, with the camera 3 units from the left edge and 5 from the top.
		// A point at the camera comes out as "240 400".
		return ((p.x - c.x + 3) * 80).ToString(CultureInfo.InvariantCulture) + " " + ((5 - p.y + c.y) * 80).ToString(CultureInfo.InvariantCulture);
	}

	// Touches the bird, drags it by (dx, dy) world units and lets go.
	public static string Throw(float dx, float dy)
	{
		Vector3 b = GameObject.Find("bird").transform.position;
		return Do("down " + Pixels(b), "move " + Pixels(b + new Vector3(dx, dy, 0)), "up");
	}

	// A flat throw whose bird comes down on the top of the next pole.
	public static string Land()
	{
		Vector3 wait = GameObject.Find("waitPos").transform.position;
		// The nearest pole more than 0.5 units right of the waiting spot. First throws if there is
		// none.
		poles next = Engine.Components<poles>().Where(p => p.transform.position.x > wait.x + 0.5f).OrderBy(p => p.transform.position.x).First();
		float top = next.transform.position.y + next.GetComponent<Renderer>().bounds.size.y / 2;
		// t is the fall time from 0.25 below the waiting spot to the pole's top. A drop of 4.905
		// gives t = 1, and with gap 1 the pull-back is about 0.265.
		float t = (float)Math.Sqrt(2 * (wait.y - 0.25f - top) / 9.81f), gap = next.transform.position.x - wait.x;
		// pulled back by d, the bird flies at 18 d * d and must cover d + gap while falling onto the top
		return Throw(-(1 + (float)Math.Sqrt(1 + 72 * t * gap)) / (36 * t), 0) + Do("wait 1");
	}

	// A weak flat throw: the bird clears its pole and drops into the water before the next one.
	public static string Miss()
	{
		return Throw(-0.36f, 0) + Do("wait 3");
	}

	public static Engine.Drawn Drawn(string text)
	{
		// Null when the text was not drawn in the last frame.
		return Engine.lastDrawn.FirstOrDefault(d => d.text == text);
	}
}

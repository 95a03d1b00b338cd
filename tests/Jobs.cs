/*
 * xUnit tests that build a fresh scene for each test through the Scene base constructor, since
 * xUnit makes a new instance per test. They drive the scene with Frame input lines and check
 * positions, sorting orders, animator floats and console log text. Run points Console output at a
 * new StringWriter before its frames, so its return holds only what was logged during that call.
 * At formats positions through the stub Vector3's two-decimal ToString, so the expected strings
 * are rounded.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the stand-in's Input and Time are static.
public class Jobs : Scene
{
	/// <summary>
	/// Zero axes, with the mouse at the centre of the stub's 800 by 600 screen.
	/// </summary>
	const string Idle = "0 0 400 300";

	// Returns what the scripts logged.
	string Run(string line, int frames = 1)
	{
		var log = new StringWriter();
		Console.SetOut(log);
		for (int i = 0; i < frames; i++)
			Frame(line);
		return log.ToString();
	}

	static string At(GameObject o) => o.transform.position.ToString();

	[Fact]
	public void PlayerWalks()
	{
		var anim = player.GetComponent<Animator>();
		Run("1 0 400 300");
		// With Time.deltaTime at 0.1, a Horizontal of 1 moves the player 0.1 in x in one frame.
		Assert.Equal("(0.10, 0.00, 0.00)", At(player));
		Assert.Equal(180, player.transform.eulerAngles.y);
		Assert.Equal(1, anim.GetFloat("speedx"));
		Assert.Contains("passou", Run("0 -0.5 400 300"));
		Assert.Equal("(0.10, -0.05, 0.00)", At(player));
		Assert.Equal(-1, anim.GetFloat("speedy"));
		Run("-1 0 400 300");
		Assert.Equal("(0.00, -0.05, 0.00)", At(player));
	}

	[Fact]
	public void PlayerCollectsItemsAndWins()
	{
		player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = tree });
		Assert.True(tree);
		// At 0.1 a frame, 52 frames bring the player to x 5.2, within the 0.5 contact range of the
		// last item at 5.4.
		string log = Run("1 0 400 300", 52);
		Assert.Equal(13, player.GetComponent<isometricMovement>().score);
		Assert.Contains("13/13", log);
		Assert.Contains("VENCEUUUU!", log);
		Assert.False(monster);
	}

	[Fact]
	public void MonsterChases()
	{
		var anim = monster.GetComponent<Animator>();
		Run(Idle);
		Assert.Equal("(-9.85, 0.00, 0.00)", At(monster));
		Assert.Equal(1, anim.GetFloat("speedx"));
		monster.transform.position = new Vector3(-3, -4, 0);
		Run(Idle);
		Assert.Equal("(-2.91, -3.88, 0.00)", At(monster));
		Assert.Equal((0, 1), (anim.GetFloat("speedx"), anim.GetFloat("speedy")));
	}

	[Fact]
	public void MonsterCatchesOnlyThePlayer()
	{
		// Over the first two items, 1 from the player.
		monster.transform.position = new Vector3(1, 0, 0);
		Assert.DoesNotContain("colidiu", Run(Idle));
		Assert.Contains("colidiu", Run(Idle, 3));
		Assert.False(player);
		// With their target gone the monster and the RTS camera still run.
		Run("0 0 400 5 Center");
		Assert.Equal("(0.00, -0.30, -10.00)", At(rtsCamera));
	}

	[Fact]
	public void MonsterStepsAlongOneAxis()
	{
		monster.SendMessage("movex", -1);
		monster.SendMessage("movey", 2);
		Assert.Equal("(-10.15, 0.30, 0.00)", At(monster));
	}

	[Fact]
	public void LowerBaseDrawsInFront()
	{
		Run("0 -1 400 300");
		Assert.Equal((3, 2, -17), (Order(player), Order(monster), Order(tree)));
	}

	[Fact]
	public void FollowCameraEasesUntilTargetGone()
	{
		Run("1 0 400 300", 3);
		// The player is at x 0.3 after three frames, so these bounds check that the camera has
		// moved but trails behind it.
		Assert.InRange(mainCamera.transform.position.x, 0.1f, 0.29f);
		monster.transform.position = player.transform.position;
		Run(Idle);
		Assert.False(player);
		string at = At(mainCamera);
		Run(Idle, 5);
		Assert.Equal(at, At(mainCamera));
	}

	[Fact]
	public void RtsCameraScrollsAtEdges()
	{
		Run("0 0 400 5");
		Assert.Equal("(0.00, -0.30, -10.00)", At(rtsCamera));
		Run("0 0 795 595");
		Run("0 0 5 300", 2);
		Run(Idle);
		Assert.Equal("(-0.30, 0.00, -10.00)", At(rtsCamera));
	}

	[Fact]
	public void RtsCameraRecentresThenStops()
	{
		Run("0 0 795 300", 5);
		Run("0 0 400 300 Center");
		Run(Idle, 30);
		Assert.Equal("(0.00, 0.00, -10.00)", At(rtsCamera));
		Run("0 0 795 300");
		Run(Idle, 5);
		Assert.Equal("(0.30, 0.00, -10.00)", At(rtsCamera));
	}
}

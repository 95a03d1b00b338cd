// The start, in the Unity editor's and player's place: builds a scene with the real classes, sends
// Start, then runs a frame for each input line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Scene
{
	public GameObject player, monster, tree, mainCamera, rtsCamera;
	readonly List<GameObject> objects = new();

	public Scene()
	{
		Time.deltaTime = 0.1f;
		player = Sprite("Player", 0, 0);
		player.tag = "Player";
		monster = Sprite("Monster", -10, 0);
		player.AddComponent<Animator>();
		monster.AddComponent<Animator>();
		player.AddComponent<isometricMovement>().monstro = monster;
		monster.AddComponent<enemyMovement>().target = player.transform;
		tree = Sprite("Tree", 2, 2);
		tree.AddComponent<orderlayer>();
		for (int i = 0; i < 13; i++)
			Add("Item", 0.6f + 0.4f * i, 0).tag = "item";
		mainCamera = Add("Main Camera", 0, 0, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<smoothCameraFollow>().target = player.transform;
		rtsCamera = Add("RTS Camera", 0, 0, -10);
		rtsCamera.AddComponent<Camera>();
		rtsCamera.AddComponent<RTScamera>().target = player.transform;
		foreach (var o in objects)
			o.SendMessage("Start");
	}

	GameObject Add(string name, float x, float y, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		objects.Add(o);
		return o;
	}

	// A child "base" a little below the centre sets the drawing order.
	GameObject Sprite(string name, float x, float y)
	{
		var o = Add(name, x, y);
		o.AddComponent<Renderer>();
		var b = new GameObject("base").transform;
		b.parent = o.transform;
		b.localPosition = new Vector3(0, -0.25f, 0);
		return o;
	}

	protected static int Order(GameObject o) => o.GetComponent<Renderer>().sortingOrder;

	// "horizontal vertical mouseX mouseY [button]"
	public void Frame(string line)
	{
		var w = line.Split(' ');
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		Input.axes["Horizontal"] = F(0);
		Input.axes["Vertical"] = F(1);
		Input.mousePosition = new Vector3(F(2), F(3), 0);
		Input.buttonDown = w.Length > 4 ? w[4] : null;
		foreach (var o in objects)
			if (o)
				o.SendMessage("Update");
		// The 2D physics: contacts of live, non-camera objects under 0.5 apart.
		foreach (var a in objects)
			foreach (var b in objects)
				if (a != b && a && b && !a.GetComponent<Camera>() && !b.GetComponent<Camera>() && (a.transform.position - b.transform.position) is var d && d.x * d.x + d.y * d.y < 0.25f)
					a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
	}

	// "movex D" or "movey D" calls the monster's step.
	public static void Main()
	{
		var s = new Scene();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var w = line.Split(' ');
			if (w[0] is "movex" or "movey")
				s.monster.SendMessage(w[0], int.Parse(w[1]));
			else
				s.Frame(line);
			var anim = s.player.GetComponent<Animator>();
			Console.WriteLine(FormattableString.Invariant($"player {(s.player ? $"{s.player.transform.position} order {Order(s.player)} speedx {anim.GetFloat("speedx")} speedy {anim.GetFloat("speedy")}" : "gone")}; monster {(s.monster ? s.monster.transform.position : "gone")}; tree order {Order(s.tree)}; cameras {s.mainCamera.transform.position} {s.rtsCamera.transform.position}"));
		}
	}
}

// The four scenes, built in code as the Unity player would load them (the editor's scene files are
// not here): just the objects the scripts find or are handed, with blank placeholder art named after
// the fields it fills, and sizes for the renderers that a script or a box reads.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

static class Scenes
{
	public static void Register()
	{
		Engine.scenes["menu"] = () => { Camera(); Script<menu>(Audio(Obj("menu", 0, 0))); };
		Engine.scenes["shop"] = () => { Camera(); Script<shop>(Audio(Obj("shop", 0, 0))); };
		Engine.scenes["spin"] = Spin;
		Engine.scenes["main"] = MainScene;
	}

	static void Spin()
	{
		Camera();
		GameObject wheel = Art(Audio(Obj("wheel", 0, 0)), 4, 4);
		wheel.AddComponent<Rigidbody2D>().gravityScale = 0;
		Script<spin>(wheel);
		Art(Obj("pin", 0, 2.2f), 0.3f, 0.5f);
	}

	// The game: the bird waits on the slingshot, which stands on the first pole (x = -1.2, where
	// setup lays it), a hair in front of the middle of its strings, so that a touch let go without
	// a pull puts it back; poles stand 0.3 out of the water, below the screen's middle.
	static void MainScene()
	{
		GameObject view = Camera();
		GameObject birdObject = Art(Audio(Obj("bird", -1.19f, -0.9f)), 0.5f, 0.5f);
		birdObject.AddComponent<Rigidbody2D>().isKinematic = true;
		birdObject.AddComponent<BoxCollider2D>();
		bird bird = Script<bird>(birdObject);
		string[] birds = { "purple", "cock", "poly", "pinky", "yellow", "crow" };
		bird.idleSprites = birds.Select(b => new Sprite { name = b + "Idle" }).ToArray();
		bird.activeSprites = birds.Select(b => new Sprite { name = b + "Active" }).ToArray();

		GameObject slingshotObject = Audio(Obj("slingshot", -1.2f, -2));
		slingshot slingshot = Script<slingshot>(slingshotObject);
		slingshot.leftOrigin = Obj("leftOrigin", -1.35f, -0.9f).transform;
		slingshot.rightOrigin = Obj("rightOrigin", -1.05f, -0.9f).transform;
		slingshot.waitPos = Obj("waitPos", -1.19f, -0.9f).transform;
		slingshot.leftRenderer = slingshot.leftOrigin.gameObject.AddComponent<LineRenderer>();
		slingshot.rightRenderer = slingshot.rightOrigin.gameObject.AddComponent<LineRenderer>();
		slingshot.trajectoryRenderer = slingshotObject.AddComponent<LineRenderer>();
		slingshot.character = birdObject.transform;
		slingshot.bird = bird;
		slingshot.smoke = Prefab<smoke>("smoke", 0.3f, 0.3f, 0);
		bird.slingshot = slingshot;

		camera camera = Script<camera>(view);
		camera.bird = birdObject.transform;
		camera.slingshot = slingshot;
		Script<pause>(Audio(Obj("pause", -100, 0))).bird = bird;
		Script<tip>(Art(Obj("tip", 0, 0), 4, 1)).bird = bird;
		Script<score>(Obj("score", 0, 0)).bird = bird;
		Art(Obj("scoreCircle", -100, 3.5f), 1, 1);
		Art(Obj("origin", -100, 0), 0.2f, 0.2f);
		GameObject bg = Audio(Obj("bg", 0, 0));
		bg.GetComponent<AudioSource>().clip = new AudioClip { name = "bgMusic", length = 60 };
		bg.GetComponent<AudioSource>().Play();
		Script<bgMusic>(bg);
		Obj("Ads", -100, -4);
		Art(Obj("stars", -100, 1), 3, 1);
		Script<leaderboard>(Obj("leaderboard", -100, 0));
		GameObject menu = Audio(Obj("gameOver", -100, 0));
		gameOver gameOver = Script<gameOver>(menu);
		gameOver.bird = bird;
		gameOver.share = Script<share>(menu);
		Script<board>(Art(Obj("board", 0, 3.5f), 3, 1));

		setup setup = Script<setup>(Obj("_gameSetup", 0, 0));
		setup.mountain1 = Prefab<mountains>("mountain1", 4, 3, -1);
		setup.mountain2 = Prefab<mountains>("mountain2", 5, 2.5f, -1.2f);
		setup.greenTree1 = Prefab<trees>("greenTree1", 1, 2, -1.5f);
		setup.greenTree2 = Prefab<trees>("greenTree2", 1.2f, 2.4f, -1.3f);
		setup.mill = Prefab<trees>("mill", 1.2f, 2.5f, -1.3f);
		Script<mill>(setup.mill.gameObject);
		setup.pole1 = Prefab<poles>("pole1", 0.4f, 4, -4, true);
		setup.pole2 = Prefab<poles>("pole2", 0.4f, 4, -4, true);
		setup.pole3 = Prefab<poles>("pole3", 0.4f, 4, -4, true);
		setup.pole4 = Prefab<poles>("pole4", 0.4f, 4, -4, true);
		setup.pole5 = Prefab<poles>("pole5", 0.4f, 4, -4, true);
		setup.cloud1 = Prefab<clouds>("cloud1", 1.5f, 0.8f, 4);
		setup.water1 = Prefab<water>("water1", 2, 1, -2.8f, true);
		setup.water2 = Prefab<water>("water2", 2, 1, -2.85f);
		setup.water3 = Prefab<water>("water3", 2, 1, -2.9f);
		setup.ground = Prefab<ground>("ground", 4, 1, -4.6f, true);
	}

	static GameObject Camera()
	{
		GameObject view = Obj("Main Camera", 0, 0);
		view.transform.position = new Vector3(0, 0, -10);
		view.AddComponent<Camera>();
		return view;
	}

	static GameObject Obj(string name, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		Engine.objects.Add(o);
		return o;
	}

	// An object out of the scene, with its art and script, for setup to clone.
	static Transform Prefab<T>(string name, float width, float height, float y, bool box = false) where T : MonoBehaviour, new()
	{
		GameObject o = Art(new GameObject(name), width, height);
		o.transform.position = new Vector3(0, y, 0);
		if (box) o.AddComponent<BoxCollider2D>();
		return Script<T>(o).transform;
	}

	static GameObject Art(GameObject o, float width, float height)
	{
		SpriteRenderer renderer = o.AddComponent<SpriteRenderer>();
		renderer.size = new Vector3(width, height, 0);
		renderer.sprite = new Sprite { name = o.name };
		return o;
	}

	static GameObject Audio(GameObject o)
	{
		o.AddComponent<AudioSource>();
		return o;
	}

	// Adds the script with a blank texture, sprite, skin or sound (0.3 s) named after each such field.
	static T Script<T>(GameObject o) where T : MonoBehaviour, new()
	{
		T script = o.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			Type type = field.FieldType;
			if (type != typeof(Texture) && type != typeof(Sprite) && type != typeof(GUISkin) && type != typeof(AudioClip)) continue;
			Object art = (Object)Activator.CreateInstance(type);
			art.name = field.Name;
			if (art is AudioClip clip) clip.length = 0.3f;
			field.SetValue(script, art);
		}
		return script;
	}
}

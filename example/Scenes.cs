// The example program's scenes, one method a level: each lays out in code the objects that Unity
// would load from the scene file, with blank art (a sprite is its name only).
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Level indices 3 to 7 map to their builders. Application.LoadLevel only records an index;
		// at the end of the frame, PlayerLoop destroys every object and calls the builder, so this
		// must run before the first Load. An index that isn't registered only logs that it
		// couldn't be loaded.
		Application.RegisterLevel(3, Level3);
		Application.RegisterLevel(4, Level4);
		Application.RegisterLevel(5, Level5);
		Application.RegisterLevel(6, Level6);
		Application.RegisterLevel(7, Level7);
	}

	static void Level3()
	{
		GameObject scene = Make("Scene3", 0, 0);
		scene.AddComponent<Scene3>();
		Bags(1);
		Sprite("Mixer", 12, 1.34f);
		Sprite("Hint", -12, 0);
		for(int i = 1; i < 5; i++)
		{
			// Eggs sit 0.6 apart: i = 1 gives x -4.5 and i = 4 gives x -2.7.
			GameObject egg = Sprite("Egg" + i, -5.1f + 0.6f * i, 2.2f);
			egg.tag = "Egg";
			// EggBreak is the egg's child at scale 0, so it moves with the egg; EggL sits at the
			// scene root, also at scale 0.
			Sprite("EggBreak" + i, 0, 0, 0, egg.transform);
			Sprite("EggL" + i, 0.88f, -0.9f, 0);
		}
		GameObject eggLayer = Sprite("EggLayer", 0.88f, -0.9f, 0);
		eggLayer.AddComponent<tk2dSpriteAnimator>().clip = new tk2dSpriteAnimationClip("EggLayer", 24, 8);
		Sounds("Egghit", "EggCrack", "MixinginBowl");
		Celebration();
		NextBtn(scene);
		// The bowl's floor, under the spot where an egg breaks, catches the falling shell.
		GameObject bowlFloor = Make("BowlFloor", 0.88f, -3);
		// Physics reports a pair only when the first box is a trigger and the second is a
		// non-trigger BoxCollider with a Rigidbody. Its Overlaps test adds half of each size, so
		// this box reaches x -0.62 to 2.38 and y -3.5 to -2.5 plus the other box's half-size.
		// OnTriggerEnter then goes once per entry to BowlFloor's TriggerCheck.
		BoxCollider floor = bowlFloor.AddComponent<BoxCollider>();
		floor.isTrigger = true;
		floor.size = new Vector3(3, 1, 1);
		bowlFloor.AddComponent<TriggerCheck>();
	}

	static void Level4()
	{
		GameObject scene = Make("Scene4", 0, 0);
		GameObject tray = Sprite("Tray", -13, -1.94f);
		scene.AddComponent<Scene4>().CheckenItemSet = ItemSets(tray.transform, "Item", true, false);
		Sprite("Plate", 13, -2.12f);
		Bags(3);
		Sprite("Mixer", 12, 1.34f);
		Sprite("Hint", -12, 0);
		Sounds("Dip", "Pick");
		Particles("DeepReady");
		Celebration();
		NextBtn(scene);
	}

	static void Level5()
	{
		GameObject scene = Make("Scene5", 0, 0);
		GameObject plate1 = Sprite("Plate1", -13, -1.94f);
		Scene5 script = scene.AddComponent<Scene5>();
		script.CheckenItemSet = ItemSets(plate1.transform, "Item2", true, false);
		script.path = new[] { new Vector3(0.3f, -0.5f, 0), new Vector3(1.3f, -0.3f, 0), new Vector3(0.5f, -0.9f, 0), new Vector3(1, -0.38f, 0) };
		Bags(1);
		// GameObject.Find sees only objects active in the hierarchy, which Bag1 is, having just
		// been made at the root.
		GameObject.Find("Bag1").AddComponent<Drag>();
		GameObject.Find("Bag2").GetComponent<tk2dSprite>().SetSprite("bread-crumb-2");
		Sprite("Mixer", 12, 1.34f);
		Sprite("Hint", -12, 0);
		Sprite("Spoon", -2.7f, 1.34f).transform.eulerAngles = new Vector3(0, 0, 105);
		GameObject bowl = Sprite("Bowl", 0.88f, -0.7f);
		foreach(string name in new[] { "FinalLayer", "Flour", "Bread", "RedChilli" })
			Sprite(name, 0, 0, 0, bowl.transform);
		Particles("FlorParticle", "BreadParticle", "RedParticle", "SaltParticle", "DeepReady");
		Sounds("Pour", "Salt", "MixinginBowl", "Dip", "Pick");
		Sprite("Plate", 3.39f, -2.12f);
		Celebration();
		NextBtn(scene);
	}

	static void Level6()
	{
		GameObject scene = Make("Scene6", 0, 0);
		Scene6 script = scene.AddComponent<Scene6>();
		script.pan1 = Sprite("pan1", -1, -1);
		script.pan2 = Sprite("pan2", -1, -1);
		script.pan2.SetActive(false);
		// Pan is an empty holder on the pans' spot. Its pieces get a BoxCollider2D, which lets
		// PlayerLoop.Press deliver OnMouseDown to them, and a Rigidbody2D that nothing moves.
		script.CheckenItemSet = ItemSets(Make("Pan", -1, -1).transform, "Item2", false, true);
		script.MoveBar = Sprite("MoveBar", 0, 3.2f);
		Sprite("Barmover", 0, 0, 1, script.MoveBar.transform);
		script.PanBtn = Button("PanBtn", -1, -2.5f, scene, "PanBarClickActivate");
		script.colliderActive = Make("colliderActive", 0, 0);
		script.colliderActive.SetActive(false);
		Sprite("Plate1", 13, 1.34f).AddComponent<BoxCollider2D>();
		Sprite("Spoon", -1, 0.5f);
		Sprite("Hint", -12, 0);
		Sprite("Plate2", 13, 1.34f);
		Celebration();
		NextBtn(scene);
	}

	static void Level7()
	{
		GameObject scene = Make("Scene7", 0, 0);
		Scene7 script = scene.AddComponent<Scene7>();
		script.CheckenItemSet = ItemSets(Sprite("Plate", 0, -0.5f).transform, "Untagged", false, false);
		GameObject bar1 = Sprite("Bar1", -10, -3.5f);
		GameObject bar2 = Sprite("Bar2", 10, -3.5f);
		script.Drink = new GameObject[3];
		script.Souce = new GameObject[3];
		for(int i = 0; i < 3; i++)
		{
			// Bottles sit 1.5 apart in bar space, at local x -1.5, 0 and 1.5 with scale 0.6, so
			// drink-1 lands at world x -11.5 and souce-3 at 11.5.
			script.Drink[i] = Sprite("drink-" + (i + 1), -1.5f + 1.5f * i, 0, 0.6f, bar1.transform);
			script.Souce[i] = Sprite("souce-" + (i + 1), -1.5f + 1.5f * i, 0, 0.6f, bar2.transform);
		}
		Make("DrinksCollection", 0, 0);
		Make("SoucesCollection", 0, 0);
		Sprite("Drinks", -4.047695f, -0.522067f);
		Sprite("Souceag", 3.557075f, -2.019976f);
		Sprite("Souceag2", 3.557075f, -2.019976f);
		Sounds("Pick");
		Button("NextBar", 10, -2.5f, scene, "NextBar");
		Sprite("TapToEat", 0, 8);
		// PlayerLoop.Press reaches only objects with an enabled collider, so this box is what lets
		// a press on the background be delivered.
		Sprite("Bg (1)", 0, 0).AddComponent<BoxCollider>();
		Sprite("ButtonSet", 15, 3);
		Celebration();
	}

	/// <summary>
	/// SetParent keeps the world position, so the local position must be set after it. In the other
	/// order, a child would end up at world (x, y) rather than at that offset from its parent. z is
	/// always 0.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent);
		gameObject.transform.localPosition = new Vector3(x, y, 0);
		return gameObject;
	}

	/// <summary>
	/// The sprite takes the object's name, so callers wanting other art call SetSprite again; the
	/// scale is the same on all three axes.
	/// </summary>
	static GameObject Sprite(string name, float x, float y, float scale = 1, Transform parent = null)
	{
		GameObject gameObject = Make(name, x, y, parent);
		gameObject.transform.localScale = new Vector3(scale, scale, scale);
		gameObject.AddComponent<tk2dSprite>().SetSprite(name);
		gameObject.AddComponent<MeshRenderer>();
		return gameObject;
	}

	/// <summary>
	/// Off-screen, from BagN to Bag4: the scene's script moves them in.
	/// </summary>
	static void Bags(int first)
	{
		// All bags start on one spot, and a first of 5 or more makes none.
		for(int i = first; i < 5; i++)
			Sprite("Bag" + i, -12, 0);
	}

	static void Sounds(params string[] names)
	{
		foreach(string name in names)
			Make(name, 0, 0).AddComponent<AudioSource>();
	}

	static void Particles(params string[] names)
	{
		foreach(string name in names)
		{
			GameObject particles = Make(name, 0, 0);
			particles.AddComponent<ParticleSystem>();
			particles.AddComponent<ParticleSystemRenderer>();
			ParticleRendering rendering = particles.AddComponent<ParticleRendering>();
			// sortingorder is not public, hence the reflection; every particle object made here
			// gets 20.
			typeof(ParticleRendering).GetField("sortingorder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rendering, 20);
		}
	}

	/// <summary>
	/// FinalScene finds PartyR1 to PartyR4, PartyL1 to PartyL4 and PartyHorn by name, so these
	/// names must stay as they are.
	/// </summary>
	static void Celebration()
	{
		Particles("PartyR1", "PartyR2", "PartyR3", "PartyR4", "PartyL1", "PartyL2", "PartyL3", "PartyL4");
		Sounds("PartyHorn");
	}

	static GameObject Button(string name, float x, float y, GameObject target, string action)
	{
		GameObject button = Sprite(name, x, y);
		button.AddComponent<BoxCollider>();
		tk2dButton tk2d = button.AddComponent<tk2dButton>();
		tk2d.targetObject = target;
		tk2d.ActionDown = action;
		return button;
	}

	static void NextBtn(GameObject target)
	{
		Button("NextBtn", 8, -2.01f, target, "Nextlevel").AddComponent<ButtonRotation>();
	}

	/// <summary>
	/// Four inactive item sets, one a shape, each of four pieces named "1" to "4"; a piece can
	/// have a coat sprite at alpha 0 as its first child, or a 2D body.
	/// </summary>
	static GameObject[] ItemSets(Transform parent, string tag, bool coat, bool body2D)
	{
		GameObject[] itemSets = new GameObject[4];
		// The set for shape s goes in slot s - 1, the index EatScript reads as i_itemShapeSelcet -
		// 1.
		for(int shape = 1; shape < 5; shape++)
		{
			GameObject itemSet = Make("ItemSet" + shape, 0, 0, parent);
			for(int piece = 1; piece < 5; piece++)
			{
				// Pieces are named 1 to 4 and sit 0.6 apart, at local x -0.9, -0.3, 0.3 and 0.9.
				GameObject item = Sprite(piece.ToString(), -1.5f + 0.6f * piece, 0, 1, itemSet.transform);
				item.GetComponent<tk2dSprite>().SetSprite("Item-" + shape + "-" + piece);
				item.tag = tag;
				if(coat)
					Sprite("Coat", 0, 0, 1, item.transform).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				if(body2D)
				{
					item.AddComponent<Rigidbody2D>();
					item.AddComponent<BoxCollider2D>();
				}
			}
			// The set is deactivated after its pieces are made. Each piece keeps its own active
			// flag but is inactive in the hierarchy through the set, so GameObject.Find misses
			// them while the set is off.
			itemSet.SetActive(false);
			itemSets[shape - 1] = itemSet;
		}
		return itemSets;
	}
}

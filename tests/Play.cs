using System;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example program does: its loaders lay out the scenes, and its command
/// functions press, move, release, send and wait.
/// </summary>
public abstract class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>
	/// Resets the GameManager fields that the scenes rely on, loads the level and waits.
	/// </summary>
	protected static void Start(int level, float seconds, int shape = 4)
	{
		GameManager.Instance.i_itemShapeSelcet = shape;
		GameManager.Instance.I_itemCount = 1;
		GameManager.Instance.itemName = "1";
		GameManager.Instance.b_Dip = false;
		Example.Load(level);
		Example.Wait(seconds);
	}

	protected static GameObject Obj(string name)
	{
		return PlayerLoop.FindAny(name);
	}

	protected static bool Has<T>(string name) where T : class
	{
		return Obj(name).GetComponent<T>() != null;
	}

	protected static string SpriteOf(string name)
	{
		return Obj(name).GetComponent<tk2dSprite>().spriteName;
	}

	protected static bool Playing(string name)
	{
		AudioSource sound = Obj(name).GetComponent<AudioSource>();
		return sound != null ? sound.isPlaying : Obj(name).GetComponent<ParticleSystem>().isPlaying;
	}

	/// <summary>
	/// Presses the object, moves the pointer there, holds it for the seconds and lets go.
	/// </summary>
	protected static void Drag(string name, float x, float y, float seconds)
	{
		Example.Press(name);
		Example.Move(x, y);
		Example.Wait(seconds);
		Example.Release();
	}

	/// <summary>
	/// Dips the piece through the scene's DipItem, coats it over the bowl and holds it over the
	/// plate, as in levels 4 and 5.
	/// </summary>
	protected static void DipCoatAndPlate(string scene, string piece)
	{
		Example.Send(scene, "DipItem", "@" + piece);
		Example.Wait(4.2f);
		Example.Press(piece);
		Example.Move(0.5f, -1);
		Example.Wait(2.3f);
		Example.Move(3.5f, -2);
		Example.Wait(0.1f);
		Example.Release();
		Example.Wait(1.1f);
	}

	protected static void Near(float expected, float actual)
	{
		Assert.InRange(actual, expected - 0.02f, expected + 0.02f);
	}

	protected static void Near(float x, float y, Vector3 actual)
	{
		Near(x, actual.x);
		Near(y, actual.y);
	}
}

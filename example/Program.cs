// The example program, the stand-in for Unity's part: it lays out each scene (Scenes.cs), runs the
// engine stand-in's player loop and takes the player's touches as commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
	public static void Main()
	{
		Scenes.Register();
		Load(3);
		string line;
		while((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Runs one command line; an unknown command or object prints an error.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		Console.WriteLine("> " + line.Trim());
		if(words[0].StartsWith("#"))
			return;
		try
		{
			switch(words[0])
			{
			case "wait":
				Wait(Number(words[1]));
				break;
			case "press":
				Press(string.Join(" ", words.Skip(1)));
				break;
			case "move":
				Move(Number(words[1]), Number(words[2]));
				break;
			case "release":
				Release();
				break;
			case "send":
				Send(words[1], words[2], words.Length > 3 ? words[3] : null);
				break;
			case "load":
				Load(int.Parse(words[1]));
				break;
			case "show":
				Console.WriteLine(Show(string.Join(" ", words.Skip(1))));
				break;
			case "game":
				Console.WriteLine(Game());
				break;
			default:
				Console.WriteLine("error: unknown command " + words[0]);
				break;
			}
		}
		catch(Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	public static void Wait(float seconds)
	{
		PlayerLoop.Run(seconds);
	}

	public static void Press(string name)
	{
		PlayerLoop.Press(Find(name));
	}

	public static void Move(float x, float y)
	{
		PlayerLoop.MovePointer(x, y);
	}

	public static void Release()
	{
		PlayerLoop.Release();
	}

	/// <summary>
	/// Sends the method as a scene's button does; the argument is an int or @OBJ, that object.
	/// </summary>
	public static void Send(string name, string method, string argument = null)
	{
		object value = null;
		if(argument != null)
			value = argument.StartsWith("@") ? (object)Find(argument.Substring(1)) : int.Parse(argument);
		Find(name).SendMessage(method, value);
	}

	/// <summary>
	/// Loads the level as opening its scene and pressing Play.
	/// </summary>
	public static void Load(int level)
	{
		Application.LoadLevel(level);
		PlayerLoop.Frame();
	}

	public static string Show(string name)
	{
		GameObject target = Find(name);
		Transform transform = target.transform;
		string line = string.Format("{0}: {1}, position {2}, scale {3}, z angle {4:0.0}", target.name, target.activeInHierarchy ? "active" : "inactive", transform.position, transform.localScale, transform.eulerAngles.z);
		tk2dSprite sprite = target.GetComponent<tk2dSprite>();
		if(sprite != null)
			line += string.Format(", sprite {0} alpha {1:0.00}", sprite.spriteName, sprite.color.a);
		AudioSource sound = target.GetComponent<AudioSource>();
		if(sound != null)
			line += sound.isPlaying ? ", sound playing" : ", sound stopped";
		ParticleSystem particles = target.GetComponent<ParticleSystem>();
		if(particles != null)
			line += particles.isPlaying ? ", particles playing" : ", particles stopped";
		tk2dSpriteAnimator animator = target.GetComponent<tk2dSpriteAnimator>();
		if(animator != null)
			line += animator.IsPlaying(animator.clip.name) ? (animator.Paused ? ", clip paused" : ", clip playing") : ", clip stopped";
		return line + ", components " + string.Join(" ", target.GetComponents<Component>().Select(component => component.GetType().Name));
	}

	public static string Game()
	{
		return "GameManager: " + string.Join(", ", typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Instance).Select(field => field.Name + " " + field.GetValue(GameManager.Instance)));
	}

	static GameObject Find(string name)
	{
		GameObject target = PlayerLoop.FindAny(name);
		if(target == null)
			throw new ArgumentException("no object " + name);
		return target;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}

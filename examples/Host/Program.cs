// Plays the game in Unity's place: builds the scene, runs its first frame, then reads commands,
// one a line, until the input ends. After each it runs a frame and prints the screen.
//   Type.Method [argument]  presses the button wired to that handler
//   level N                 presses the Nth button of the level list
//   hit R A                 the ball in flight touches arc A of ring R
//   wait S                  lets S seconds pass
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game without Unity: Main builds the scene, runs a first frame, then hands each input
/// line to Run and advances frames afterwards. Run matches the first word against the built-in
/// commands and otherwise treats it as Type.Method, which it finds by reflection in the game's
/// assembly and invokes. For instance methods, Find searches the scene for a component to call on.
/// Print writes the game state and the active object tree after every step.
/// </summary>
public static class Program
{
	/// <summary>
	/// One frame lasts 1/60 s, so wait turns seconds into frames at 60 per second.
	/// </summary>
	const float Frame = 1f / 60;

	public static void Main()
	{
		// An unset MARKET_API variable leaves the setting as an empty string.
		MarketingScript.MarketAPI = Environment.GetEnvironmentVariable("MARKET_API") ?? string.Empty;
		SceneBuilder.Build();
		// Start is sent only inside RunFrame, so this frame starts every script before the first
		// command.
		Engine.RunFrame(Frame);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			int frames = 1;
			try
			{
				// A bad number, an unknown enum name or an exception thrown by the invoked handler
				// ends up in the catch, and frames stays 1, so one frame still runs and the screen
				// is still printed.
				frames = Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				// Exceptions raised inside method.Invoke arrive wrapped, so the inner exception's
				// message is the one that names the real cause.
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
			for (int i = 0; i < frames; i++)
			{
				Engine.RunFrame(Frame);
			}
			Print();
		}
	}

	/// <summary>
	/// Carries out one command and answers how many frames are to pass after it.
	/// </summary>
	static int Run(string[] words)
	{
		if (words[0] == "wait" && words.Length == 2)
		{
			// For example, wait 0.5 gives 30 frames, and wait 0 or a negative time still gives 1
			// frame.
			return Math.Max(1, (int)Math.Round(float.Parse(words[1]) * 60));
		}
		if (words[0] == "level" && words.Length == 2)
		{
			Transform list = LevelSelectionScript.Instance.LevelScrollBasement;
			int index = int.Parse(words[1]);
			if (index < 0 || index >= list.childCount)
			{
				Console.WriteLine("No level button " + index);
				return 1;
			}
			// Invoking onClick runs the button's listeners as a click would.
			list.GetChild(index).GetComponent<Button>().onClick.Invoke();
			return 1;
		}
		if (words[0] == "hit" && words.Length == 3)
		{
			Hit(int.Parse(words[1]), int.Parse(words[2]));
			return 1;
		}
		string[] parts = words[0].Split('.');
		// The type is matched by its simple name only, so the first type with that name wins,
		// whatever its namespace.
		Type type = parts.Length == 2 ? typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0]) : null;
		// The first overload whose required parameter count fits the number of words given is
		// chosen, and words beyond its parameters are ignored; for example, CommonScript.Setting
		// Home matches a one-parameter Setting.
		MethodInfo method = type == null ? null : type.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Count(p => !p.IsOptional) <= words.Length - 1);
		if (method == null)
		{
			Console.WriteLine("Unknown command: " + string.Join(" ", words));
			return 1;
		}
		// Instance methods run on the first matching component found depth-first from the scene
		// roots, and inactive objects are searched too.
		object target = method.IsStatic ? null : Find(type);
		if (!method.IsStatic && target == null)
		{
			Console.WriteLine("No " + type.Name + " in the scene");
			return 1;
		}
		// Word i+1 fills parameter i, and parameters with no word take their default value.
		object[] arguments = method.GetParameters().Select((p, i) => i + 1 < words.Length ? Parse(words[i + 1], p.ParameterType) : p.DefaultValue).ToArray();
		method.Invoke(target, arguments);
		return 1;
	}

	static object Parse(string word, Type type)
	{
		// Enum values are parsed by name, for example Home for SettingOpenBack.
		return type.IsEnum ? Enum.Parse(type, word) : Convert.ChangeType(word, type);
	}

	static void Hit(int ring, int arc)
	{
		Transform rings = LevelManager.Instance.ElementBasement.transform;
		// R counts only the children of ElementBasement that carry a RoundScript.
		Transform[] ringList = rings.Cast<Transform>().Where(t => t.GetComponent<RoundScript>() != null).ToArray();
		// A ball in flight has been shot, has not bounced and is not marked for removal; if
		// several qualify, the first one in BallBasement order is used.
		GameObject ball = LevelManager.Instance.BallBasement.transform.Cast<Transform>().Select(t => t.gameObject)
			.FirstOrDefault(b => b.GetComponent<BallController>().IsMove && !b.GetComponent<BallController>().IsActive && !b.GetComponent<BallController>().IsDestroy);
		if (ring < 0 || ring >= ringList.Length || arc < 0 || arc >= ringList[ring].childCount)
		{
			Console.WriteLine("No arc " + arc + " on ring " + ring);
		}
		else if (ball == null)
		{
			Console.WriteLine("No ball in flight");
		}
		else
		{
			// The arc's first child holds the circleController, and calling its trigger handler
			// with the ball's collider takes the place of the physics contact.
			ringList[ring].GetChild(arc).GetChild(0).GetComponent<circleController>().OnTriggerEnter2D(ball.GetComponent<CircleCollider2D>());
		}
	}

	static Component Find(Type type)
	{
		foreach (GameObject root in Engine.SceneRoots)
		{
			Component found = Find(root.transform, type);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	static Component Find(Transform node, Type type)
	{
		Component found = node.gameObject.GetComponent(type);
		foreach (Transform child in node)
		{
			// Once a match is found, the remaining children are no longer searched, so the node's
			// own component comes first and then the first match in child order.
			found = found ?? Find(child, type);
		}
		return found;
	}

	static void Print()
	{
		Console.WriteLine("State: " + GameManager.Instance.GameState);
		foreach (GameObject root in Engine.SceneRoots)
		{
			Print(root.transform, "");
		}
		Console.WriteLine();
	}

	static void Print(Transform node, string indent)
	{
		// activeSelf is checked, so a hidden panel hides its whole subtree from the printout.
		if (!node.gameObject.activeSelf)
		{
			return;
		}
		Text text = node.GetComponent<Text>();
		Image image = node.GetComponent<Image>();
		SpriteRenderer sprite = node.GetComponent<SpriteRenderer>();
		// Text takes precedence over Image, and Image over SpriteRenderer; an Image without a
		// sprite is shown by its colour.
		string detail = text != null ? " \"" + text.text + "\""
			: image != null ? " " + (image.sprite != null ? image.sprite.name : ColorName(image.color))
			: sprite != null ? " " + ColorName(sprite.color) + " " + node.position : "";
		BallController ball = node.GetComponent<BallController>();
		// IsActive is tested first, so a ball that has bounced prints as bounced even though
		// IsMove is still set.
		Console.WriteLine(indent + node.name + detail + (ball == null ? "" : ball.IsActive ? " bounced" : ball.IsMove ? " in flight" : ""));
		foreach (Transform child in node)
		{
			Print(child, indent + "  ");
		}
	}

	static string ColorName(Color color)
	{
		// Only a colour exactly equal to one of the ring colours gets a name; any other colour
		// prints through Color.ToString.
		int index = Array.IndexOf(SceneBuilder.RingColors, color);
		return index >= 0 ? SceneBuilder.RingColorNames[index] : color.ToString();
	}
}

/*
 * Runs the game without a screen: Main fixes the culture, picks the platform, registers the
 * scenes, loads InitScene and then passes each line of standard input to Run until input ends. Run
 * splits a line into words, acts on the first word and then steps PlayerLoop two frames. At turns
 * slash paths into objects, Member reaches static members by reflection with Parse converting the
 * words, and Text and Show print values and the object tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using com.dornetro.unityLibraries;

/// <summary>
/// Plays Unity's part: registers the scenes and prefabs, starts in InitScene, then runs the commands
/// read from standard input, one a line. See the README for the commands.
/// </summary>
public static class Program
{
	/// <summary>
	/// The classes whose public static members call, set and get reach.
	/// </summary>
	static readonly Type[] reachable = { typeof(Analysis), typeof(AttackEffectController), typeof(BattleGirlPositionSetting), typeof(ItemSetting), typeof(MainShopSetting), typeof(Popup_CampaignPromotionController), typeof(Popup_ExCharacterPromotionController) };

	static void Main(string[] args)
	{
		// The invariant culture makes float.Parse, Convert.ChangeType and number printing treat
		// '0.5' the same way on every machine, whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Contains("--ios")) L2.platformMode = L2.PlatformMode.iOS;
		Scenes.Register();
		Run("scene InitScene");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// Invoke wraps whatever the called method throws in TargetInvocationException, so
				// the inner exception carries the useful message; a failing line is reported and
				// the loop goes on.
				Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	/// <summary>
	/// Runs one command; every command but show and wait then runs two frames, so that what it asked for
	/// (a scene, a destroy) has happened.
	/// </summary>
	public static void Run(string line)
	{
		// Text after '#' is a comment, and runs of spaces give no empty words, so a blank or
		// comment-only line returns without an echo.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Console.WriteLine("> " + string.Join(" ", words));
		switch (words[0])
		{
			case "scene":
				// With no third word the layout is string.Empty, which makes ChangeScene show the
				// scene's first layout.
				L2.Control.ChangeScene(words[1], words.Length > 2 ? words[2] : string.Empty);
				break;
			case "tap":
				if (!At(words[1]).activeInHierarchy)
				{
					Console.WriteLine(words[1] + " is not active, so it can't be tapped");
					return;
				}
				At(words[1]).SendMessage("OnClick");
				break;
			case "wait":
				// Seconds become frames at 30 a second: wait 1.5 gives 45 frames, while wait 0.01
				// gives 0.3, which rounds to none.
				Frames((int)Math.Round(float.Parse(words[1]) * 30));
				return;
			case "pause":
			case "resume":
				PlayerLoop.Pause(words[0] == "pause");
				break;
			case "show":
				Show(words.Length > 1 ? new[] { At(words[1]) } : PlayerLoop.RootObjects(), string.Empty);
				return;
			case "call":
			case "set":
			case "get":
				Member(words[0], words[1].Split('.'), words.Skip(2).ToArray());
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				return;
		}
		Frames(2);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame();
		}
	}

	/// <summary>
	/// The object at a path from a scene's top object, e.g. LayoutRoot/Layout_BuyDia/Scroll/Info.
	/// </summary>
	public static GameObject At(string path)
	{
		string[] parts = path.Split('/', 2);
		// When several roots share the name, the last one in RootObjects' list is used.
		GameObject top = PlayerLoop.RootObjects().LastOrDefault(root => root.name == parts[0]);
		// Splitting into at most two parts keeps the rest of the path whole for Transform.Find; a
		// one-part path means the root itself, and a missing root or child leaves found null.
		Transform found = top == null || parts.Length == 1 ? top?.transform : top.transform.Find(parts[1]);
		if (found == null) throw new ArgumentException("no object at " + path);
		return found.gameObject;
	}

	static void Member(string command, string[] name, string[] args)
	{
		Type type = reachable.FirstOrDefault(t => t.Name == name[0]);
		if (type == null) throw new ArgumentException(name[0] + " is not one of the classes these commands reach");
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
		FieldInfo field = type.GetField(name[1], flags);
		if (command == "call")
		{
			// The first public static method of that name whose parameter count matches the
			// argument count is used; First throws if there is none.
			MethodInfo method = type.GetMethods(flags).First(m => m.Name == name[1] && m.GetParameters().Length == args.Length);
			object result = method.Invoke(null, method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
			if (method.ReturnType != typeof(void)) Console.WriteLine(Text(result));
		}
		else if (command == "set")
		{
			// Only fields can be set; a property name leaves field null, and the line ends in an
			// error.
			field.SetValue(null, Parse(args[0], field.FieldType));
		}
		else
		{
			object value = field != null ? field.GetValue(null) : type.GetProperty(name[1], flags).GetValue(null);
			foreach (string key in args)
			{
				IDictionary dictionary = (IDictionary)value;
				// Each further word is a key into the dictionary reached so far, parsed as that
				// dictionary's key type, so for an int-keyed dictionary the word 1 becomes the int
				// 1; a value that is not a dictionary makes the cast throw.
				value = dictionary[Parse(key, dictionary.GetType().GetGenericArguments()[0])];
			}
			Console.WriteLine(Text(value));
		}
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(GameObject)) return At(text);
		if (type == typeof(Transform)) return At(text).transform;
		if (type == typeof(Vector3))
		{
			// Three comma-separated numbers with no spaces: 1,2.5,0 gives (1, 2.5, 0).
			float[] xyz = text.Split(',').Select(float.Parse).ToArray();
			return new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A value as the commands print it: an object as its public fields, a dictionary as its entries.
	/// </summary>
	static string Text(object value)
	{
		switch (value)
		{
			case null:
				return "null";
			case string text:
				return text;
			case float number:
				// Up to three decimals with trailing zeros dropped: 1.23456 prints 1.235 and 2.0
				// prints 2.
				return number.ToString("0.###", CultureInfo.InvariantCulture);
			case Vector3 v:
				return "(" + Text(v.x) + ", " + Text(v.y) + ", " + Text(v.z) + ")";
			case UnityEngine.Object asset:
				return asset.name;
			case IDictionary dictionary:
				return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(key => Text(key) + ": " + Text(dictionary[key]))) + "}";
			case Delegate _:
				return "(action)";
			default:
				if (value.GetType().IsPrimitive || value.GetType().IsEnum) return Convert.ToString(value, CultureInfo.InvariantCulture);
				// Other objects print their public fields, each one through Text again, so nested
				// settings print as nested braces.
				return "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + ": " + Text(f.GetValue(value)))) + "}";
		}
	}

	/// <summary>
	/// The screen's stand-in: the active objects as a tree, with what their widgets hold.
	/// </summary>
	static void Show(GameObject[] objects, string indent)
	{
		foreach (GameObject shown in objects.Where(o => o.activeInHierarchy))
		{
			List<string> parts = new List<string>();
			if (shown.GetComponent<UILabel>() is UILabel label) parts.Add("text \"" + label.text + "\"");
			if (shown.GetComponent<UISprite>() is UISprite sprite && sprite.spriteName != null) parts.Add("sprite " + sprite.spriteName);
			if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer renderer && renderer.sprite != null) parts.Add("sprite " + renderer.sprite.name);
			if (shown.GetComponent<UITexture>() is UITexture texture && texture.mainTexture != null) parts.Add("texture " + texture.mainTexture.name);
			if (shown.GetComponent<UIWidget>() is UIWidget widget && widget.alpha != 1) parts.Add("alpha " + Text(widget.alpha));
			Vector3 position = shown.transform.localPosition, scale = shown.transform.localScale;
			// Position is listed only when it is not zero, and scale only when it is not one, so a
			// default transform prints as a bare name.
			if (position.x != 0 || position.y != 0 || position.z != 0) parts.Add("position " + Text(position));
			if (scale.x != 1 || scale.y != 1 || scale.z != 1) parts.Add("scale " + Text(scale));
			Console.WriteLine(indent + shown.name + (parts.Count > 0 ? "  [" + string.Join(", ", parts) + "]" : string.Empty));
			Show(Enumerable.Range(0, shown.transform.childCount).Select(i => shown.transform.GetChild(i).gameObject).ToArray(), indent + "  ");
		}
	}
}

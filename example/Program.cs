// The host: does the engine's part for the game (the main scene, the frames, the player's and
// the camera's input read from standard input, one command a line).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

public static class Program
{
	static void Main()
	{
		Start();
		Console.WriteLine("ready: click <path> | hold <path> <s> | type <path> <text> | vumark <id>|lost | marker <name>|lost | floor | swipe dx dy | pinch factor | back | wait <s> | screen | quit");
		string line;
		while (!Player.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Do(line));
	}

	// The engine's part of the start: the game server stand-in, the main scene, the first frames.
	public static void Start()
	{
		if (Environment.GetEnvironmentVariable("WEB_STANDIN") == null)
			Environment.SetEnvironmentVariable("WEB_STANDIN", GameServer.Start());
		var camera = new GameObject("MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		new GameObject("Main").AddComponent<MainContextView>();
		Player.Run(0.5f);
	}

	// One line of input, then half a second of frames; returns what is printed.
	public static string Do(string line)
	{
		var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return "";
		string arg = a.Length > 1 ? string.Join(" ", a.Skip(1)) : "", output = "";
		try
		{
			switch (a[0])
			{
				case "click": output = Click(arg); break;
				case "hold": output = Hold(a[1], F(a[2])); break;
				case "type": output = TypeText(a[1], string.Join(" ", a.Skip(2))); break;
				case "vumark": if (arg == "lost") StandInCamera.LoseVuMark(); else StandInCamera.ShowVuMark(int.Parse(arg)); break;
				case "marker": if (arg == "lost") StandInCamera.LoseMarker(); else StandInCamera.ShowMarker(arg); break;
				case "floor": StandInCamera.ShowFloor(); break;
				case "swipe": Swipe(F(a[1]), F(a[2])); break;
				case "pinch": Pinch(F(a[1])); break;
				case "back": Input.PressKey(KeyCode.Escape); break;
				case "wait": Player.Run(F(a[1])); break;
				case "screen": output = Seen(); break;
				default: output = "unknown command: " + a[0] + "\n"; break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			output = "bad command: " + line + "\n";
		}
		Player.Run(0.5f);
		return output;
	}

	// What the player sees: the active objects as a tree, with their texts and controls.
	public static string Seen()
	{
		var sb = new StringBuilder();
		foreach (var root in Player.Roots)
			Print(root, "", sb);
		return sb.ToString();
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static string Click(string path)
	{
		var go = GameObject.Find(path);
		Button button = go ? go.GetComponent<Button>() : null;
		Toggle toggle = go ? go.GetComponent<Toggle>() : null;
		if (button && button.interactable)
			button.onClick.Invoke();
		else if (toggle && toggle.interactable)
			toggle.isOn = !toggle.isOn;
		else if (go && go.GetComponent<Collider>())
			Tap(go);
		else
			return (go ? "not clickable: " : "not found: ") + path + "\n";
		return "";
	}

	// A tap on an object of the AR scene: one finger put on it (under the touch) for a frame, then lifted.
	static void Tap(GameObject go)
	{
		var at = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Input.Under = go;
		Touches(TouchPhase.Began, Vector2.zero, at);
		Touches(TouchPhase.Ended, Vector2.zero, at);
		Input.SetTouches();
		Input.Under = null;
	}

	// A press on the object held for some seconds, as the event system delivers it: pointer down, then up.
	static string Hold(string path, float seconds)
	{
		var go = GameObject.Find(path);
		if (!go)
			return "not found: " + path + "\n";
		go.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
		Player.Run(seconds);
		go.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
		return "";
	}

	// Typing into a text field: its Text gets the text.
	static string TypeText(string path, string text)
	{
		var field = GameObject.Find(path)?.GetComponent<Text>();
		if (!field)
			return "not found: " + path + "\n";
		field.text = text;
		return "";
	}

	// One finger from the middle of the screen, moved by (dx, dy) over five frames.
	static void Swipe(float dx, float dy)
	{
		var from = new Vector2(Screen.width / 2f, Screen.height / 2f);
		var step = new Vector2(dx / 5, dy / 5);
		Touches(TouchPhase.Began, Vector2.zero, from);
		for (int i = 1; i <= 5; i++)
			Touches(TouchPhase.Moved, step, from + step * i);
		Touches(TouchPhase.Ended, Vector2.zero, from + step * 5);
		Input.SetTouches();
	}

	// Two fingers 200 px apart around the middle, spread (or closed) to factor times that over five frames.
	static void Pinch(float factor)
	{
		var mid = new Vector2(Screen.width / 2f, Screen.height / 2f);
		var step = new Vector2(100 * (factor - 1) / 5, 0);
		Vector2 Left(int i) => mid - new Vector2(100, 0) - step * i;
		Vector2 Right(int i) => mid + new Vector2(100, 0) + step * i;
		Touches(TouchPhase.Began, Vector2.zero, Right(0), Left(0));
		for (int i = 1; i <= 5; i++)
			Touches(TouchPhase.Moved, step, Right(i), Left(i));
		Touches(TouchPhase.Ended, Vector2.zero, Right(5), Left(5));
		Input.SetTouches();
	}

	// Sets the touches for one frame; the second finger moves opposite to the first.
	static void Touches(TouchPhase phase, Vector2 delta, params Vector2[] positions)
	{
		Input.SetTouches(positions.Select((p, i) => new Touch
		{
			fingerId = i,
			phase = phase,
			position = p,
			deltaPosition = i == 0 ? delta : -delta
		}).ToArray());
		Player.Step();
	}

	// What the player sees: active objects (not under a disabled canvas, not scaled to nothing (a canvas keeps the screen's
	// scale), no transparent text), with texts and controls.
	static void Print(GameObject go, string indent, StringBuilder sb)
	{
		var canvas = go.GetComponent<Canvas>();
		var text = go.GetComponent<Text>();
		if (!go.activeSelf || (canvas && !canvas.enabled) || (!canvas && go.transform.localScale.x == 0) || (text && text.color.a == 0))
			return;
		string what = go.GetComponent<Button>() ? " [button]" : go.GetComponent<Toggle>() ? " [toggle " + (go.GetComponent<Toggle>().isOn ? "on]" : "off]") : "";
		sb.AppendLine(indent + go.name + what + (text && !string.IsNullOrEmpty(text.text) ? ": " + text.text : ""));
		foreach (Transform child in go.transform)
			Print(child.gameObject, indent + "  ", sb);
	}
}

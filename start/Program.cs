// The start: does the host's part of the Unity player for the game (scene table, first scene, frame loop, scripted input).
// usage: start [--server 127.0.0.1] [--auth-port 9310] [--account NAME] [--data DIR] [--script FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		var opt = new Dictionary<string, string> { ["--server"] = "127.0.0.1", ["--account"] = "player1" };
		for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i]] = args[i + 1];

		// Settings: the server address the game dials, and the account the sign-in stand-in signs in.
		ClientVersionClass.SZ_SERVER_IP = opt["--server"];
		if (opt.TryGetValue("--auth-port", out var port)) ClientVersionClass.AUTHPORT = uint.Parse(port);
		GPlusSettings.Account = opt["--account"];
		StandIn.PersistentDataPath = opt.TryGetValue("--data", out var data) ? data : Path.Combine(Path.GetTempPath(), "game-data");
		Directory.CreateDirectory(StandIn.PersistentDataPath);

		Scenes.Register();
		var seen = new List<string>();
		StandIn.LogWritten += line => { lock (seen) seen.Add(line); };
		Console.WriteLine("[start] loading scene " + Scenes.First);
		StandIn.LoadScene(Scenes.First);
		Frame();	// the first frame runs at launch, as the player's does: the first scene's Start logs before any command

		TextReader script = opt.TryGetValue("--script", out var file) ? new StreamReader(file) : Console.In;
		string line;
		while ((line = script.ReadLine()) != null && !StandIn.QuitRequested)
		{
			var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			string rest = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "frames":
					for (int n = int.Parse(rest); n > 0 && !StandIn.QuitRequested; n--) Frame();
					break;
				case "click":
					var xy = rest.Split(' ');
					StandIn.Click(float.Parse(xy[0]), float.Parse(xy[1]));
					Frame();
					break;
				case "tap":
					Tap(rest);
					Frame();
					break;
				case "type":
					StandIn.Type(rest);
					break;
				case "key":
					StandIn.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
					Frame();
					break;
				case "screen":
					foreach (var c in StandIn.LastFrameControls) Console.WriteLine("  " + c);
					foreach (var c in Shown()) Console.WriteLine("  " + c);
					break;
				case "until":
					Until(rest, seen);
					break;
				default:
					Console.WriteLine("[start] unknown command: " + line);
					break;
			}
		}
		Console.WriteLine("[start] end in scene " + StandIn.LoadedLevelName + " after " + StandIn.FrameCount + " frames");
		return 0;
	}

	// One frame, and at least a millisecond of real time, as a player's frames take: the game's time runs by frames,
	// and a frame loop running far ahead of the wall clock would outrun the server's answers.
	static void Frame()
	{
		StandIn.RunFrame();
		System.Threading.Thread.Sleep(1);
	}

	// NGUI: a tap calls UIEventListener.onClick of the active object of that name.
	static void Tap(string name)
	{
		var go = GameObject.Find(name);
		var listener = go == null ? null : go.GetComponent<UIEventListener>();
		if (listener == null || listener.onClick == null) { Console.WriteLine("[start] tap: no active object with onClick named " + name); return; }
		try { listener.onClick(go); }
		catch (Exception e) { Debug.LogException(e); }	// as the frame loop does: one fault does not stop the run
	}

	// What NGUI shows (its stand-in draws nothing): each active label's text and sprite's name, and each active object
	// with onClick by the path `tap` finds it by (the shortest that GameObject.Find takes to it).
	static IEnumerable<string> Shown()
	{
		foreach (var c in UnityEngine.Object.FindObjectsOfType<Behaviour>().Where(Shows))
			if (c is UILabel l) yield return "UILabel " + l.name + (l.text == "" ? "" : " \"" + l.text + "\"");
			else if (c is UISprite s) yield return "UISprite " + s.name + (string.IsNullOrEmpty(s.spriteName) ? "" : " [" + s.spriteName + "]");
			else if (c is UIEventListener e && e.onClick != null)
			{
				string path = e.name;
				for (var t = e.transform.parent; GameObject.Find(path) != e.gameObject && t != null; t = t.parent) path = t.name + "/" + path;
				if (GameObject.Find(path) != e.gameObject) path = "/" + path;
				if (GameObject.Find(path) == e.gameObject) yield return "Tap " + path;
			}
	}
	// Active as the game shows it: the component enabled, its object and every parent active.
	static bool Shows(Behaviour c)
	{
		if (!c.enabled) return false;
		for (var t = c.transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
		return true;
	}

	static void Until(string rest, List<string> seen)
	{
		int max = 3000;
		var parts = rest.Split(' ');
		if (parts.Length > 1 && int.TryParse(parts[^1], out var n)) { max = n; rest = string.Join(" ", parts.Take(parts.Length - 1)); }
		int start;
		lock (seen) start = seen.Count;
		for (int f = 1; f <= max && !StandIn.QuitRequested; f++)
		{
			Frame();
			bool found;
			lock (seen) found = seen.Skip(start).Any(l => l.Contains(rest));
			found = found || StandIn.LastFrameControls.Any(c => (c.Text ?? "").Contains(rest))
				|| UnityEngine.Object.FindObjectsOfType<UILabel>().Any(l => l.text.Contains(rest) && Shows(l));
			if (found) { Console.WriteLine("[start] until: \"" + rest + "\" after " + f + " frames"); return; }
		}
		Console.WriteLine("[start] until: \"" + rest + "\" not seen in " + max + " frames");
	}
}

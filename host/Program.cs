// The start: plays Unity's part for the game's code (see README). It loads the first scene and runs
// frames until the game quits, and plays the screen and the touch with typed lines:
//   call Type.Method [args]   calls that method on the active component of that type, as its button would
//   set Type.field text       sets the value of the UIInput in that field of the active component
//   show                      prints the text of the active labels
//   quit                      ends the run
// A line whose component (or, for show, any label) is not active yet waits for it, up to 20 s of frames, so
// a script can be piped in; when the input ends, the host runs 10 s more frames and stops. Each scene
// change is printed.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
	const int FRAMES_PER_LINE = 15;
	const int WAIT_FRAMES = 600;

	public static int Main(string[] args)
	{
		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		SceneTable.Register();
		EngineHost.LoadFirstScene();
		string pending = null, scene = null;
		int idle = 0, waited = 0, tail = 0;
		while (!EngineHost.QuitRequested)
		{
			EngineHost.Step();
			if (scene != EngineHost.ActiveScene) Console.WriteLine("[scene " + (scene = EngineHost.ActiveScene) + "]");
			Thread.Sleep(5);
			if (++idle < FRAMES_PER_LINE) continue;
			if (pending == null && !lines.TryTake(out pending))
			{
				if (lines.IsCompleted && ++tail > 300) break;
				continue;
			}
			if (pending.Trim().Length == 0) { pending = null; continue; }
			if (!Ready(pending) && ++waited < WAIT_FRAMES) continue;
			if (pending.Trim() == "quit") break;
			Run(pending);
			pending = null;
			idle = waited = 0;
		}
		return 0;
	}

	// The active component of the type named, or null.
	static Component Find(string typeName)
	{
		Type type = typeof(TitleController).Assembly.GetType(typeName) ?? typeof(UILabel).Assembly.GetType(typeName);
		return type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
	}

	static bool Ready(string line)
	{
		string[] p = line.Trim().Split(' ');
		if (p[0] == "show") return UnityEngine.Object.FindObjectOfType<UILabel>() != null;
		return (p[0] != "call" && p[0] != "set") || p.Length < 2 || Find(p[1].Split('.')[0]) != null;
	}

	static void Run(string line)
	{
		string[] p = line.Trim().Split(new[] { ' ' }, 3);
		try
		{
			if (p[0] == "show")
			{
				foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
					if (label.enabled && !string.IsNullOrEmpty(label.text)) Console.WriteLine(label.name + ": " + label.text);
				return;
			}
			if ((p[0] != "call" && p[0] != "set") || p.Length < 2 || !p[1].Contains("."))
			{
				Console.WriteLine("? call Type.Method [args] | set Type.field text | show | quit");
				return;
			}
			string[] tm = p[1].Split('.');
			Component target = Find(tm[0]);
			if (target == null)
			{
				Console.WriteLine("no active " + tm[0]);
				return;
			}
			const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			if (p[0] == "set")
			{
				UIInput input = (UIInput)target.GetType().GetField(tm[1], ALL).GetValue(target);
				input.value = p.Length > 2 ? p[2] : "";
				return;
			}
			string[] a = p.Length > 2 ? p[2].Split(' ') : new string[0];
			MethodInfo m = Array.Find(target.GetType().GetMethods(ALL), x => x.Name == tm[1] && x.GetParameters().Length == a.Length);
			if (m == null)
			{
				Console.WriteLine("no method " + p[1] + " with " + a.Length + " args");
				return;
			}
			object[] values = new object[a.Length];
			for (int i = 0; i < a.Length; i++)
				values[i] = m.GetParameters()[i].ParameterType == typeof(string) ? a[i] : (object)int.Parse(a[i]);
			m.Invoke(target, values);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e));
		}
	}
}

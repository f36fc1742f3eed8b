using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, on a fresh save folder and fresh game statics.
public abstract class GameTest : IDisposable
{
	protected readonly string saves = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Player.Reset();
		foreach (var type in typeof(MainContextRoot).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters)
				continue;
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null)
			{
				// TypeInitializer.Invoke does not run an initializer twice; a call from IL does.
				var rerun = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
				var il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
		Directory.CreateDirectory(saves);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
		Environment.SetEnvironmentVariable("WEB_STANDIN", GameServer.Start());
	}

	protected static string Do(params string[] lines)
	{
		string output = "";
		foreach (var line in lines)
			output += Program.Do(line);
		return output;
	}

	protected static string Seen() => Program.Seen();

	protected static bool Shows(string path) => UnityEngine.GameObject.Find(path) != null;

	// The game started to its start menu, then the games button: the mini-games hub.
	protected static void OpenHub(params string[] then)
	{
		Program.Start();
		Do("wait 6", "click UICanvasStartMenu/gamesButton", "wait 3");
		Do(then);
	}

	// What save does under one device culture (en-US), read reads back under another (de-DE).
	protected static void SavedUnderOneCultureReadUnderAnother(Action save, Action read)
	{
		var culture = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			save();
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			read();
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	public void Dispose()
	{
		Player.Reset();
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh PlayerPrefs file for one test, holding the given lines ("int\tkey\tvalue"); the engine
/// is reset onto it.
/// </summary>
public class TempPrefs : IDisposable
{
	public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	public TempPrefs(params string[] lines)
	{
		File.WriteAllLines(Path, lines);
		Environment.SetEnvironmentVariable("PLAYER_PREFS", Path);
		EngineHost.Reset();
	}

	public string Saved => File.ReadAllText(Path);

	public virtual void Dispose()
	{
		EngineHost.Reset();
		File.Delete(Path);
	}
}

/// <summary>
/// The game started as the example starts it, on a fresh PlayerPrefs file. The game's static
/// events, instances and lists (cached ads among them) outlive the engine's reset, so they are
/// cleared first, as a new process would have them.
/// </summary>
public sealed class GameSession : TempPrefs
{
	public readonly string StartOutput;

	public GameSession(params string[] lines) : base(lines)
	{
		foreach (var type in typeof(GameManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly && (typeof(Delegate).IsAssignableFrom(field.FieldType) || typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)))
					field.SetValue(null, null);
				else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					((IList)field.GetValue(null))?.Clear();
		StartOutput = GameRunner.Start();
	}

	/// <summary>A later start at that level, the tutorials that would cover it already seen.</summary>
	public static string[] At(int level, params string[] more) =>
		new[] { "int\tplay\t2", "int\tunlock\t" + level, "int\tlast\t" + level, "int\tBonusWordsTut\t1", "int\tHintTut\t1" }.Concat(more).ToArray();

	public string Run(params string[] commands) => string.Concat(commands.Select(GameRunner.Run));

	/// <summary>Drags every word of the level in play and waits for the end panel.</summary>
	public string Solve() => Run(GameManager.Instance.SelectedLevel.Words.Select(x => "drag " + x.ToText()).Append("wait 10").ToArray());

	public string Screen => GameRunner.Screen();

	public T Find<T>(string name = null) where T : Component =>
		EngineHost.LoadedObjects.Where(o => name == null || o.name == name).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
}

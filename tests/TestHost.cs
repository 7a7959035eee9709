using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh PlayerPrefs file for one test; the engine is reset onto it.
/// </summary>
public sealed class TempPrefs : IDisposable
{
	public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	public TempPrefs()
	{
		Environment.SetEnvironmentVariable("PLAYER_PREFS", Path);
		EngineHost.Reset();
	}

	public void Dispose()
	{
		EngineHost.Reset();
		File.Delete(Path);
	}
}

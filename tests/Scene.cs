using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no stored values; helpers build objects as a scene holds them.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
		Engine.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static GameObject obj(string name, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent);
		return g;
	}

	protected static T add<T>(string name, Transform parent = null) where T : Component, new() => obj(name, parent).AddComponent<T>();

	/// <summary>The scene's "mainObject" with MainScript and menuHandler, loaded at the next frame.</summary>
	protected static MainScript main()
	{
		GameObject g = obj("mainObject");
		g.AddComponent<menuHandler>();
		return g.AddComponent<MainScript>();
	}
}

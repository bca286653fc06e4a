using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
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

	/// <summary>A camera with the Antialiasing and BloomOptimized effects, enabled or not.</summary>
	protected static Camera camera(string name, bool effectsOn)
	{
		Camera c = add<Camera>(name);
		c.gameObject.AddComponent<Antialiasing>().enabled = effectsOn;
		c.gameObject.AddComponent<BloomOptimized>().enabled = effectsOn;
		return c;
	}

	/// <summary>The scene's "mainObject" with MainScript and menuHandler, loaded at the next frame.</summary>
	protected static MainScript main()
	{
		GameObject g = obj("mainObject");
		menuHandler menu = g.AddComponent<menuHandler>();
		(menu.m00, menu.m0, menu.m1, menu.m2, menu.m3, menu.main) = (obj("m00"), obj("m0"), obj("m1"), obj("m2"), obj("m3"), obj("main"));
		return g.AddComponent<MainScript>();
	}
}

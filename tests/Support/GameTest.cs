using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene, fresh engine state and fresh Stuff values; the engine's log is kept for asserts.
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();
	// Stuff's values as a fresh game starts (re-running its type initializer does nothing on this runtime).
	static readonly FieldInfo[] stuffFields = typeof(Stuff).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] stuffStart = stuffFields.Select(f => Copy(f.GetValue(null))).ToArray();

	protected GameTest()
	{
		Engine.Reset();
		Engine.log = log;
		for (int i = 0; i < stuffFields.Length; i++) stuffFields[i].SetValue(null, Copy(stuffStart[i]));
	}

	static object Copy(object v) { return v is Array ? ((Array)v).Clone() : v; }

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}

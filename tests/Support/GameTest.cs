using System;
using System.Collections.Generic;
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
	// Stuff's starting values, put back before each test (re-running its type initializer leaves the int and bool fields as they were).
	static readonly Dictionary<FieldInfo, object> start = typeof(Stuff).GetFields().ToDictionary(f => f, f => f.GetValue(null) is Array ? ((Array)f.GetValue(null)).Clone() : f.GetValue(null));

	protected GameTest()
	{
		Engine.Reset();
		Engine.log = log;
		foreach (var f in start) f.Key.SetValue(null, f.Value is Array ? ((Array)f.Value).Clone() : f.Value);
	}

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}

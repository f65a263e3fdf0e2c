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

	// Stuff as a fresh game has it, kept before any test runs (running its type initializer again does nothing).
	static readonly Dictionary<FieldInfo, object> fresh = typeof(Stuff).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
		.Where(f => !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));

	protected GameTest()
	{
		Engine.Reset();
		Engine.log = log;
		foreach (var f in fresh) f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
	}

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}

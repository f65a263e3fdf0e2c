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

	protected GameTest()
	{
		Engine.Reset();
		Engine.log = log;
		for (int i = 0; i < stuffFields.Length; i++) stuffFields[i].SetValue(null, Fresh(freshStuff[i]));
	}

	// Stuff's first values, kept before any test runs (invoking its type initializer again does not reset them).
	static readonly FieldInfo[] stuffFields = typeof(Stuff).GetFields().Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
	static readonly object[] freshStuff = stuffFields.Select(f => Fresh(f.GetValue(null))).ToArray();
	static object Fresh(object v) { return v is Array ? ((Array)v).Clone() : v; }

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}

using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene, fresh engine state and fresh Stuff values; the engine's log is kept for asserts.
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();
	// Stuff's first values, kept to put back before each test (a type initializer runs once only).
	static readonly FieldInfo[] stuffFields = typeof(Stuff).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] stuffStart = Array.ConvertAll(stuffFields, f => Copy(f.GetValue(null)));

	static object Copy(object v) { Array a = v as Array; return a != null ? a.Clone() : v; }

	protected GameTest()
	{
		Engine.Reset();
		Engine.log = log;
		for (int i = 0; i < stuffFields.Length; i++) stuffFields[i].SetValue(null, Copy(stuffStart[i]));
	}

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}

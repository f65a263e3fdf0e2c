using System;
using System.IO;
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
		typeof(Stuff).TypeInitializer.Invoke(null, null);
	}

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}

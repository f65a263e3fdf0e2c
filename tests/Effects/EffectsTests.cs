/*
 * Drives effect and utility scripts through the test engine's frame loop and checks what they
 * visibly do: animation clips chaining, emitters switching on and off, rubble being removed, a
 * renderer being hidden, a cluster bomb exploding, garbage collection cadence, screen text and
 * rotation logging. Timing tests step frames with RunTo and assert just before and just after each
 * expected switch, so each case pins a timing to within about 0.02 seconds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
	/// <summary>
	/// Steps whole frames until Time.time is within 1e-4 of t, so a float sum that lands a hair
	/// under t does not cost an extra frame. Because it compares against absolute time, successive
	/// calls in a test must use increasing targets.
	/// </summary>
	static void RunTo(float t) { while (Time.time < t - 1e-4f) Engine.Frame(); }

	[Fact]
	public void Animation3DPlaysStartClipThenItsPlayAfter()
	{
		var anim = Add<Animation>("hero");
		anim.AddClip("wave", 0.5f);
		anim.AddClip("idle", 1f, true);
		var a = anim.gameObject.AddComponent<Animation3D>();
		a.start_animation = "hello";
		a.animations = new[] { new D3ani { name = "hello", clipname = "wave", play_after = "rest" }, new D3ani { name = "rest", clipname = "idle" } };
		Engine.Frame();
		Assert.True(anim.IsPlaying("wave"));
		// The "wave" clip lasts 0.5 s, so by 0.52 s it has ended and its play_after entry "rest"
		// should have started the looping "idle" clip.
		Engine.Run(0.52f);
		Assert.True(anim.IsPlaying("idle"));
		a.play_animation("none");
		Assert.Contains("Can't find animation with name none", log.ToString());
	}

	[Theory]
	[InlineData(typeof(Delay), 0.1f, 1.1f)]
	[InlineData(typeof(DelaySmoke), 1.05f, 1.75f)]
	[InlineData(typeof(EmitStop), 0f, 2f)]
	[InlineData(typeof(EmitStopLate), 0f, 3f)]
	[InlineData(typeof(EmitStopSoon), 0f, 1f)]
	public void EmitterSwitchesOnAndOffOnItsTimings(Type script, float on, float off)
	{
		var e = Add<ParticleEmitter>("fx");
		// Scripts with a delayed start begin with the emitter off so the switch on can be seen;
		// cases with on == 0 start on and must still be on after the first frame.
		e.emit = on > 0;
		e.gameObject.AddComponent(script);
		Engine.Frame();
		Assert.Equal(on == 0, e.emit);
		if (on > 0)
		{
			// For Delay, for example: off at 0.08 s, on at 0.1 s, still on at 1.08 s and off by
			// 1.1 s.
			RunTo(on - 0.02f);
			Assert.False(e.emit);
			RunTo(on);
			Assert.True(e.emit);
		}
		RunTo(off - 0.02f);
		Assert.True(e.emit);
		RunTo(off);
		Assert.False(e.emit);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(0)]
	public void RubbleStopsEveryEmitterThenGoesMaxTimeLater(int count)
	{
		var rubble = Add<DestroyRubble>("rubble");
		rubble.time = 0.5f;
		rubble.maxTime = 1f;
		// With count 0 the array is empty, so both Assert.All checks pass trivially and only the
		// removal timing is tested.
		rubble.particleEmitters = Enumerable.Range(0, count).Select(i => Add<ParticleEmitter>("dust" + i)).ToArray();
		RunTo(0.5f);
		Assert.All(rubble.particleEmitters, p => Assert.True(p.emit));
		RunTo(0.52f);
		Assert.All(rubble.particleEmitters, p => Assert.False(p.emit));
		// maxTime runs from the 0.5 s stop, so the object should still exist at 1.5 s and be gone
		// by 1.52 s.
		RunTo(1.5f);
		Assert.Contains(rubble.gameObject, Engine.SceneObjects());
		RunTo(1.52f);
		Assert.DoesNotContain(rubble.gameObject, Engine.SceneObjects());
	}

	[Fact]
	public void GunVisibilityHidesItsRenderer()
	{
		var r = Add<Renderer>("gun");
		r.gameObject.AddComponent<gunvisibility>();
		Engine.Frame();
		Assert.False(r.enabled);
	}

	[Fact]
	public void ClusterbombExplodesWhenAParticleHitsIt()
	{
		var bomb = Add<clusterbomb>("bomb");
		bomb.transform.position = new Vector3(3, 1, 0);
		bomb.explosivePrefab = Engine.Prefab("blast").transform;
		Engine.Frame();
		// The collision message is sent directly rather than simulated; its argument is just
		// another scene GameObject.
		bomb.SendMessage("OnParticleCollision", Add<ParticleEmitter>("sparks").gameObject);
		Engine.Frame();
		Assert.DoesNotContain(bomb.gameObject, Engine.SceneObjects());
		// The spawned blast keeps Unity's "(Clone)" suffix and should sit exactly where the bomb
		// was.
		Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("blast(Clone)").transform.position);
	}

	[Fact]
	public void GarbageCollectedOnce03sAfterStartAndEvery30Frames()
	{
		Add<garbage_collection>("gc");
		Add<garbage_collection_once>("gc once");
		// 15 frames pass, then the 16th alone must raise the full-collection count; 13 more plus
		// one reaches frame 30, which must raise it again. Reading the count just before a single
		// frame isolates that frame.
		Engine.Frames(15);
		int n = GC.CollectionCount(GC.MaxGeneration);
		Engine.Frame();
		Assert.True(GC.CollectionCount(GC.MaxGeneration) > n);
		Engine.Frames(13);
		n = GC.CollectionCount(GC.MaxGeneration);
		Engine.Frame();
		Assert.True(GC.CollectionCount(GC.MaxGeneration) > n);
	}

	[Fact]
	public void WorldToScreenShowsNewPosition()
	{
		var text = Add<GUIText>("Text_position");
		Add<world_to_screen>("tracker").new_position = new Vector3(1, 2, 3);
		Engine.Frame();
		Assert.Equal(new Vector3(1, 2, 3).ToString(), text.text);
	}

	[Fact]
	public void QuaternionDebugPrintsItsRotationEachFrame()
	{
		var d = Add<QuaternionDebug>("debug");
		d.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Frames(3);
		// Empty entries are dropped so a trailing newline adds nothing; the log must hold exactly
		// three lines, each equal to the rotation's string.
		Assert.Equal(Enumerable.Repeat(d.transform.rotation.ToString(), 3), log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}

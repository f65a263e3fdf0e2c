// Stand-in for the Unity engine: sound, animation clips, particle emitters and renderers. Nothing is heard or drawn: each keeps the state a script or host reads.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		double startedAt;
		bool playing;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.real < startedAt + clip.length); } }
		public void Play() { playing = true; startedAt = Time.real; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which plays the clip once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
		internal static void Reset() { volume = 1f; pause = false; }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class Animation : Behaviour
	{
		class Clip { public string name; public float length; public bool loop; }
		readonly List<Clip> clips = new List<Clip>();
		Clip current;
		double startedAt;

		// a host adds the clips that the missing art would hold
		public void AddClip(string name, float length, bool loop = false) { clips.Add(new Clip { name = name, length = length, loop = loop }); }

		public bool Play() { current = clips.FirstOrDefault(); return Start(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		/// <summary>
		/// The mode is ignored here, while Unity uses it to choose which other playing animations
		/// to stop.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			current = clips.FirstOrDefault(c => c.name == name);
			return Start();
		}
		bool Start() { startedAt = Time.now; return current != null; }
		public void Stop() { current = null; }
		public bool IsPlaying(string name) { return isPlaying && current.name == name; }
		public bool isPlaying { get { return current != null && (current.loop || Time.now < startedAt + current.length); } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
}

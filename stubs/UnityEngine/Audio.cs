// Plain stand-in for the Unity engine's audio: an AudioSource prints what it plays, the listener holds volume and pause.
namespace UnityEngine
{
	/// <summary>A sound; Play prints "[sound] OBJECT#N" (N = its index among the AudioSources on its object).</summary>
	public class AudioSource : Behaviour
	{
		bool playing;
		float sourceVolume = 1f;
		bool ignorePause;

		public bool isPlaying { get { return playing; } }
		public float volume { get { return sourceVolume; } set { sourceVolume = value; } }
		public bool ignoreListenerPause { get { return ignorePause; } set { ignorePause = value; } }

		public void Play()
		{
			playing = true;
			Engine.Print("[sound] " + owner.name + "#" + System.Array.IndexOf(owner.GetComponents<AudioSource>(), this));
		}

		public void Stop()
		{
			playing = false;
		}
	}

	/// <summary>The listener's global volume and pause.</summary>
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}

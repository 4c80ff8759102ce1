// Stand-in for Unity: AudioSource, AudioClip and AudioListener. Silent; the source keeps its clip,
// settings and play flag.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
	}
}

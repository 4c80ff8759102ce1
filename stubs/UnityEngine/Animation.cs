// Stand-in for Unity: the legacy Animation component, its clips and states. Nothing moves; the
// component keeps the clips, states and play flags the game sets and reads.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimationCullingType
	{
		BasedOnRenderers = 1,
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public float normalizedTime;

		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		// Arrays replaced, never changed in place, so a copy made by Instantiate keeps its own list.
		AnimationState[] mStates = new AnimationState[0];
		AnimationState[] mPlaying = new AnimationState[0];

		public AnimationClip clip { get; set; }
		public AnimationCullingType cullingType { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in mStates)
					if (s.name == name) return s;
				return null;
			}
		}

		public IEnumerator GetEnumerator() { return mStates.GetEnumerator(); }

		public int GetClipCount() { return mStates.Length; }

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s != null ? s.clip : null;
		}

		// A clip added under a name already held replaces that state.
		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) throw new System.ArgumentNullException("clip");
			List<AnimationState> states = new List<AnimationState>(mStates);
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip });
			mStates = states.ToArray();
		}

		// Plays the default clip, giving it a state of its own name if it has none yet.
		public bool Play()
		{
			if (clip == null) return false;
			foreach (AnimationState s in mStates)
				if (s.clip == clip) return Play(s.name);
			AddClip(clip, clip.name);
			return Play(clip.name);
		}

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			mPlaying = new AnimationState[] { s };
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		public void Blend(string name, float targetWeight, float fadeLength)
		{
			AnimationState s = this[name];
			if (s != null && !IsPlaying(name))
				mPlaying = new List<AnimationState>(mPlaying) { s }.ToArray();
		}

		public bool IsPlaying(string name)
		{
			return System.Array.Exists(mPlaying, s => s.name == name);
		}

		public void Stop()
		{
			mPlaying = new AnimationState[0];
		}

		public void Stop(string name)
		{
			mPlaying = System.Array.FindAll(mPlaying, s => s.name != name);
		}
	}
}

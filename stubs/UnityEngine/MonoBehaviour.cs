// Stand-in for Unity: MonoBehaviour (Invoke by name, coroutines) and the yield instructions. The timers and
// coroutines are stepped by EngineHost each frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { EngineHost.sInvokes.RemoveAll(i => i.owner == this); }

		public void CancelInvoke(string methodName) { EngineHost.sInvokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public bool IsInvoking(string methodName) { return EngineHost.sInvokes.Exists(i => i.owner == this && i.method == methodName); }

		// Runs the routine at once up to its first yield. An inactive object cannot start one (logged, null).
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = EngineHost.Call(this, methodName) as IEnumerator;
			return routine != null ? StartCoroutine(routine, methodName) : null;
		}

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine, methodName = methodName };
			co.stack.Push(routine);
			EngineHost.sCoroutines.Add(co);
			EngineHost.Advance(co);
			return co;
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in EngineHost.sCoroutines)
				if (co.owner == this && co.routine == routine) co.done = true;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in EngineHost.sCoroutines)
				if (co.owner == this && co.methodName == methodName) co.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in EngineHost.sCoroutines)
				if (co.owner == this) co.done = true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object wait;          // what the routine last yielded
		internal float waitUntil;      // for WaitForSeconds
		internal int lastFrame;        // resumed at most once a frame
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>
	/// Every operation here reports isDone true and progress 1 from the start, whereas Unity
	/// reports the real progress and sets isDone only once the work has finished.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
	}
}

// Stand-in for the Unity engine (not Unity itself): MonoBehaviour with coroutines and Invoke on game time.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName)
		{
			var method = Runtime.FindMethod(GetType(), methodName, 0);
			return method == null ? null : StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		public void Invoke(string methodName, float time) => Runtime.AddTimer(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.AddTimer(this, methodName, time, repeatRate);
		public void CancelInvoke() => Runtime.timers.RemoveAll(t => t.owner == this && t.method != null);

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, atEndOfFrame;
		internal float resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }
}

// Stand-in for Unity's MonoBehaviour (the engine is not rebuilt): the base of the game's scripts,
// with coroutines that resume once a frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of every script.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>True once Awake has run.</summary>
		internal bool awoken;

		/// <summary>True once Start has run.</summary>
		internal bool started;

		/// <summary>The running coroutines.</summary>
		internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>Runs the routine up to its first yield, then once a frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				this.coroutines.Add(routine);
			}
			return new Coroutine();
		}
	}

	/// <summary>A handle of a started coroutine.</summary>
	public sealed class Coroutine
	{
	}
}

// Stand-in for Unity's UnityEvent (the engine is not rebuilt): listeners called in order.
namespace UnityEngine.Events
{
	/// <summary>A listener without arguments.</summary>
	public delegate void UnityAction();

	/// <summary>An event set up in a scene.</summary>
	public class UnityEvent
	{
		/// <summary>The listeners.</summary>
		private UnityAction listeners;

		/// <summary>Adds a listener.</summary>
		public void AddListener(UnityAction call)
		{
			this.listeners += call;
		}

		/// <summary>Calls every listener.</summary>
		public void Invoke()
		{
			if (this.listeners != null)
			{
				this.listeners();
			}
		}
	}
}

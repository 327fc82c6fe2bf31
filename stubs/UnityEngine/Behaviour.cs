// Stand-in for Unity's Behaviour (the engine is not rebuilt).
namespace UnityEngine
{
	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		/// <summary>The own enabled flag.</summary>
		private bool enabledFlag = true;

		/// <summary>Enabled behaviours on active objects get their messages.</summary>
		public bool enabled
		{
			get
			{
				return this.enabledFlag;
			}

			set
			{
				if (value != this.enabledFlag)
				{
					this.enabledFlag = value;
					Engine.EnabledChanged(this);
				}
			}
		}
	}
}

// Stand-in for the ControlFreak2 input plug-in: an axis gives the value the host last set, 0 until then.
using System.Collections.Generic;

namespace ControlFreak2
{
	public static class CF2Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0;
		}

		/// <summary>The host's part: what the player's input gives this axis from now on.</summary>
		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}
	}
}

// Stand-in for the TouchControlsKit input plug-in: axes and buttons of on-screen controls, fed by
// the host (SetAxis, SetButton); a button that goes down reads as Down for the first frame only.
// Not the plug-in's code.
using System.Collections.Generic;

namespace TouchControlsKit
{
	public static class TCKInput
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Dictionary<string, int> pressedAt = new Dictionary<string, int>();

		public static void SetAxis(string controllerName, string axisName, float value) { axes[controllerName + "/" + axisName] = value; }
		public static void SetButton(string buttonName, bool pressed)
		{
			if (!pressed) pressedAt.Remove(buttonName);
			else if (!pressedAt.ContainsKey(buttonName)) pressedAt[buttonName] = UnityEngine.Time.frameCount + 1;
		}

		public static float GetAxis(string controllerName, string axisName)
		{
			float v;
			return axes.TryGetValue(controllerName + "/" + axisName, out v) ? v : 0;
		}
		public static bool GetButtonDown(string buttonName)
		{
			int f;
			return pressedAt.TryGetValue(buttonName, out f) && f == UnityEngine.Time.frameCount;
		}

		internal static void Clear() { axes.Clear(); pressedAt.Clear(); }
	}
}

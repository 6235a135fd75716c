// Stand-in for UnityEngine.Input, KeyCode and Touch: input is fed by the host (SetKey,
// SetMouseButton, SetAxis, SetTouches, mousePosition); a key, button or touch that goes down reads
// as Down for the first frame only. Plain C#, not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Members are numbered from 0, unlike Unity's KeyCode, whose values follow character codes
	/// (Space is 32), so int casts differ.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Mouse0, Mouse1, Mouse2
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<int> buttons = new HashSet<int>(), buttonsBefore = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition;

		public static void SetKey(KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
		public static void SetMouseButton(int button, bool pressed) { if (pressed) buttons.Add(button); else buttons.Remove(button); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetTouches(params Touch[] touches) { touchList = touches.ToList(); }

		/// <summary>
		/// Mouse0 to Mouse2 read only keys fed through SetKey, not SetMouseButton; in Unity they
		/// track the mouse buttons.
		/// </summary>
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		/// <summary>
		/// An unknown axis gives 0 here; Unity throws for an axis not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void BeginFrame()
		{
			down = new HashSet<KeyCode>(held.Except(before));
			up = new HashSet<KeyCode>(before.Except(held));
			buttonsDown = new HashSet<int>(buttons.Except(buttonsBefore));
			buttonsUp = new HashSet<int>(buttonsBefore.Except(buttons));
		}

		internal static void EndFrame()
		{
			before = new HashSet<KeyCode>(held);
			buttonsBefore = new HashSet<int>(buttons);
			touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => { if (t.phase == TouchPhase.Began) t.phase = TouchPhase.Stationary; return t; }).ToList();
		}

		internal static void Clear()
		{
			held.Clear(); before.Clear(); down.Clear(); up.Clear();
			buttons.Clear(); buttonsBefore.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
			axes.Clear(); touchList.Clear(); mousePosition = Vector3.zero;
		}
	}
}

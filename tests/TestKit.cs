using System.Linq;
using UnityEngine;

/// <summary>Small builders for scenes made in code, shared by the tests.</summary>
static class Kit
{
	public static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>An object with a box collider, and a Rigidbody2D when body is true.</summary>
	public static GameObject Solid(string name, float x, float y, string tag = "Untagged", bool trigger = false, bool body = false)
	{
		GameObject g = Obj(name, x, y, tag);
		g.AddComponent<BoxCollider2D>().isTrigger = trigger;
		if (body) g.AddComponent<Rigidbody2D>();
		return g;
	}

	public static T Ui<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	/// <summary>A template for Instantiate, outside the scene.</summary>
	public static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		Host.Prefab(g);
		return g;
	}

	public static bool Logged(string text) { return Host.Log.Any(l => l.Contains(text)); }
}

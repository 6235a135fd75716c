// Stand-in for the A* Pathfinding Project types the game's files name: declarations only, with
// Pathfinding.Util.Guid handing on to System.Guid. Not the library's code.
using UnityEngine;

namespace Pathfinding
{
	public class Path { public Path next; }
	public class GraphNode { }
	public class NavGraph { }
	public struct Progress { }
}

namespace Pathfinding.Util
{
	public struct Guid
	{
		System.Guid value;
		public static Guid NewGuid() { return new Guid { value = System.Guid.NewGuid() }; }
		public override string ToString() { return value.ToString("N"); }
	}
}

public class AstarPath : MonoBehaviour { }

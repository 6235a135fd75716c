using UnityEngine;
using System.Threading;

namespace Pathfinding.Util {
	/** A very simple stack which uses Interlocked operations to be thread safe */
	public class LockFreeStack {
		public Path head;

		public LockFreeStack () {
		}

		/** Pushes the path onto the stack */
		public void Push (Path p) {
			while (true) {
				p.next = head;
				// Succeeds only if head still equals p.next; if another thread pushed first, loop
				// and relink p.
				Path prev = Interlocked.CompareExchange (ref head, p, p.next);

				if (prev == p.next) {
					break;
				}
			}
		}

		/** Pops all items on the stack and returns the top item */
		public Path PopAll () {
			// Detaches the whole chain at once; callers walk it through next.
			return Interlocked.Exchange (ref head, null);
		}
	}
}

using UnityEngine;
using System;

using Pathfinding.Util;

namespace Pathfinding {
	/** Helper for saving references to scene objects in inspector.
	 * This component will generate a unique ID which is serialized and can allow references to the same object
	 * when loaded in the inspector.
	 */
	[ExecuteInEditMode]
	public class UnityReferenceHelper : MonoBehaviour {
		[HideInInspector]
		[SerializeField]
		private string guid;

		public UnityReferenceHelper () {
		}

		public string GetGUID () {
			return guid;
		}

		public void Awake () {
			Reset();
		}

		public void Reset () {
			// A null or empty guid gets a fresh one; a set guid is kept unless another helper
			// already uses it.
			if (guid == null || guid == string.Empty) {
				guid = Pathfinding.Util.Guid.NewGuid ().ToString ();
				Debug.Log ("Created new GUID - "+guid);
			} else {
				UnityReferenceHelper[] helpers = FindObjectsOfType (typeof(UnityReferenceHelper)) as UnityReferenceHelper[];

                foreach (UnityReferenceHelper helper in helpers)
                {
					// Stop at the first clash, since one new guid is enough to make this one
					// unique.
					if (helper != this && guid == helper.guid) {
						guid = Pathfinding.Util.Guid.NewGuid ().ToString ();
						Debug.Log ("Created new GUID - "+guid);
						return;
					}
				}
			}
		}
	}
}

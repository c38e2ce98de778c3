/*
 * Requires a BoxCollider on its object and holds a serialized collider reference, read through
 * CurBoxCollider and assigned by EditorSetBoxCollieder.
 */
using UnityEngine;

namespace Wizard
{
	[RequireComponent(typeof(BoxCollider))]
	public class WebViewScreen : MonoBehaviour {

		[SerializeField]
		private BoxCollider curBoxCollider;
		
		public BoxCollider CurBoxCollider {
			get { return curBoxCollider; }
		}

		public void EditorSetBoxCollieder(BoxCollider setBoxCollider) {
			curBoxCollider = setBoxCollider;
		}
		
	}
}

/*
 * Mirror an object by negating one axis of its local scale, which also mirrors its children;
 * flipping twice restores the original.
 */
using UnityEngine;

namespace TorviVia.Unity {
	public static class GameObjectExtensions {
		public static void FlipHorizontal (this GameObject obj) {
			obj.transform.localScale = new Vector3(-obj.transform.localScale.x, obj.transform.localScale.y, obj.transform.localScale.z);
		}
		public static void FlipVertical (this GameObject obj) {
			obj.transform.localScale = new Vector3(obj.transform.localScale.x, -obj.transform.localScale.y, obj.transform.localScale.z);
		}
	}
}

/*
 * Drop one component of a Vector3 to get a Vector2; for example XZ of (1, 2, 3) is (1, 3).
 */
using UnityEngine;

namespace TorviVia.Unity {
	public static class Vector3Extensions {
		public static Vector2 XY(this Vector3 vector){
			return new Vector2(vector.x,vector.y);
		}

		public static Vector2 XZ(this Vector3 vector){
			return new Vector2(vector.x,vector.z);
		}

		public static Vector2 YZ(this Vector3 vector){
			return new Vector2(vector.y,vector.z);
		}
	}
}

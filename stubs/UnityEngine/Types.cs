// Stand-in for the Unity engine: the plain value types, colliders, clips and audio that the
// game's scripts use. Not Unity.
namespace UnityEngine {

	public struct Vector3 {
		public static readonly Vector3 one = new Vector3 (1f, 1f, 1f);

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion ();
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider {
	}

	public class BoxCollider : Collider {
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
	}

	public enum KeyCode {
		Escape
	}
}

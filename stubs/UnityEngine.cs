// Stands in for the Unity engine: only the members that the scripts, the start and the tests call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward = new Vector3 (0, 0, 1);

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public class Object {
		// The copy keeps the original's tag alone, and no rotation is kept.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject ();
			copy.tag = original.tag;
			copy.transform.position = position;
			return copy;
		}

		// Leaves the scene at once: the scripts only ask for a delay of 0.
		public static void Destroy (GameObject obj, float t) {
			GameObject.scene.Remove (obj);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag;
		public Transform transform = new Transform ();
		List<Component> components = new List<Component> ();

		public GameObject () {
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T) components.Find (c => c is T);
		}

		// Calls the method of that name on each component that has it, private ones too, as the engine calls Start and Update.
		public void SendMessage (string methodName) {
			foreach (var c in components) {
				var m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) {
					m.Invoke (c, null);
				}
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return scene.Find (o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.FindAll (o => o.tag == tag).ToArray ();
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Vector3 facing = Vector3.forward;

		public void LookAt (Vector3 point) {
			var d = new Vector3 (point.x - position.x, point.y - position.y, point.z - position.z);
			float length = System.MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			if (length > 0) {
				facing = d * (1 / length);
			}
		}

		// Moves v.z along the facing: the scripts only move forward.
		public void Translate (Vector3 v) {
			position = new Vector3 (position.x + facing.x * v.z, position.y + facing.y * v.z, position.z + facing.z * v.z);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}

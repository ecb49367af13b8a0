// Stand-in for the Unity engine, which these machines lack: the scene objects and components that
// the scripts in src/ and the start program use, with only the members that they call.
using System.Collections.Generic;

namespace UnityEngine {

	// Equals stays reference equality, for the engine's own collections.
#pragma warning disable 660, 661
	public class Object {

		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Dead {
			get { return destroyed; }
		}

		// As in the engine, a destroyed object equals null.
		static Object Live (Object o) {
			return o is null || o.Dead ? null : o;
		}

		public static bool operator == (Object a, Object b) {
			return ReferenceEquals(Live(a), Live(b));
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		// Clones the object with its children and scripts, puts it at the position and returns the
		// clone's counterpart of the original.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.SetActive(true);
			clone.transform.position = position;
			if (original is GameObject) {
				return clone;
			}
			return clone.components.Find(c => c.GetType() == original.GetType());
		}

		// Takes effect at the end of the frame, children included.
		public static void Destroy (Object obj) {
			if (obj != null) {
				Engine.destroying.Add(obj);
			}
		}
	}

#pragma warning restore 660, 661

	public class Renderer {

		public Material material = new Material();
	}

	public class Material {

		public Color color = Color.white;
	}

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		public Renderer renderer = new Renderer();
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		internal bool active {
			get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.active); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Add(new T());
		}

		Component Add (Component component) {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script) {
				Engine.scripts.Add(script);
			}
			return component;
		}

		internal GameObject Clone (Transform parent) {
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.activeSelf = activeSelf;
			clone.renderer.material.color = renderer.material.color;
			clone.transform.position = transform.position;
			clone.transform.parent = parent;
			foreach (Component component in components) {
				clone.Add(component.Copy());
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}

		// Find and FindGameObject(s)WithTag skip inactive and destroyed objects, and so the prefabs,
		// which the start program keeps inactive.
		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.active && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(o => o.active && o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(o => o.active && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool Dead {
			get { return destroyed || gameObject.destroyed; }
		}

		internal virtual Component Copy () {
			return (Component)MemberwiseClone();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return Search<T>(gameObject);
		}

		static T Search<T> (GameObject o) where T : Component {
			T found = (T)o.components.Find(c => c is T);
			foreach (Transform child in o.transform.children) {
				if (found is null) {
					found = Search<T>(child.gameObject);
				}
			}
			return found;
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)MemberwiseClone();
			copy.started = false;
			return copy;
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}
	}

	public class Transform : Component {

		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		// Setting the position moves the children with it.
		public Vector3 position {
			get { return place; }
			set {
				Vector3 step = value - place;
				place = value;
				foreach (Transform child in children) {
					child.position = child.position + step;
				}
			}
		}

		public Transform parent {
			get { return up; }
			set {
				if (!(up is null)) {
					up.children.Remove(this);
				}
				up = value;
				if (!(value is null)) {
					value.children.Add(this);
				}
			}
		}
	}

	// An axis-aligned box centred on its object.
	public class Collider : Component {

		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps (Collider other) {
			for (int axis = 0; axis < 3; axis++) {
				if (System.Math.Abs(transform.position[axis] - other.transform.position[axis]) >= (size[axis] + other.size[axis]) / 2) {
					return false;
				}
			}
			return true;
		}
	}

	// An orthographic camera: a screen point is the world point in front of it, and its ray goes
	// straight into the scene.
	public class Camera : Component {

		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : (Camera)o.components.Find(c => c is Camera);
			}
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			return position - transform.position;
		}
	}
}

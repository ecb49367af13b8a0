// Stand-in for the Unity engine, which these machines lack: its frame loop, physics queries, input,
// log and application, with only the members that the scripts in src/ and the start program call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float time;
		static Dictionary<Collider, List<Collider>> touching = new Dictionary<Collider, List<Collider>>();
		static GameObject hovered;

		internal static IEnumerable<Collider> Boxes () {
			return objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>());
		}

		// Runs one frame of the given length.
		public static void Step (float deltaTime) {
			time += deltaTime;
			for (int i = 0; i < scripts.Count; i++) {
				if (!scripts[i].started && scripts[i].gameObject.active) {
					scripts[i].started = true;
					Call(scripts[i], "Start");
				}
			}

			// One physics step a frame: FixedUpdate, then the trigger messages.
			Each("FixedUpdate");
			List<Collider> boxes = Boxes().ToList();
			Dictionary<Collider, List<Collider>> now = new Dictionary<Collider, List<Collider>>();
			foreach (Collider trigger in boxes.Where(b => b.isTrigger)) {
				List<Collider> inside = boxes.FindAll(b => !ReferenceEquals(b, trigger) && b.Overlaps(trigger));
				if (touching.TryGetValue(trigger, out List<Collider> before)) {
					foreach (Collider other in before.Except(inside)) {
						Send(trigger.gameObject, "OnTriggerExit", other);
					}
				}
				foreach (Collider other in inside) {
					Send(trigger.gameObject, "OnTriggerStay", other);
				}
				now[trigger] = inside;
			}
			touching = now;

			RaycastHit hit;
			Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity);
			GameObject under = hit.collider == null ? null : hit.collider.gameObject;
			if (under != hovered) {
				if (hovered != null) {
					Send(hovered, "OnMouseExit");
				}
				if (under != null) {
					Send(under, "OnMouseEnter");
				}
				hovered = under;
			}

			Each("Update");

			List<(MonoBehaviour script, string method, float time)> due = invokes.FindAll(c => c.time <= time);
			invokes.RemoveAll(c => c.time <= time);
			foreach ((MonoBehaviour script, string method, float time) call in due) {
				if (call.script != null) {
					Call(call.script, call.method);
				}
			}

			foreach (Object obj in destroying) {
				Mark(obj);
			}
			destroying.Clear();
			objects.RemoveAll(o => o.destroyed);
			scripts.RemoveAll(s => s.Dead);
			Array.Clear(Input.buttons);
			Input.key = null;
		}

		static void Each (string method) {
			foreach (MonoBehaviour script in scripts.ToArray()) {
				if (script.started && script.gameObject.active) {
					Call(script, method);
				}
			}
		}

		static void Mark (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject o) {
				foreach (Transform child in o.transform.children) {
					Mark(child.gameObject);
				}
			}
		}

		static void Send (GameObject target, string method, params object[] args) {
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray()) {
				Call(script, method, args);
			}
		}

		// Finds the script's method by name, private ones included. An exception is printed on one
		// line and the frame goes on.
		static void Call (MonoBehaviour script, string method, params object[] args) {
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(script.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Physics {

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		// The nearest box that is not a trigger within the distance, skipping a box that the ray
		// starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float length = Vector3.Distance(direction, new Vector3(0, 0, 0));
			if (length == 0) {
				return false;
			}
			float nearest = maxDistance;
			foreach (Collider box in Engine.Boxes().Where(b => !b.isTrigger)) {
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++) {
					float d = direction[axis] / length, o = origin[axis] - box.transform.position[axis], half = box.size[axis] / 2;
					if (d == 0) {
						leave = Math.Abs(o) < half ? leave : -1;
						continue;
					}
					float t1 = (-half - o) / d, t2 = (half - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= leave && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// What the start program set for the current frame; a press lasts that one frame.
	public static class Input {

		public static Vector3 mousePosition;
		public static bool[] buttons = new bool[3];
		public static KeyCode? key;

		public static bool GetMouseButtonDown (int button) {
			return buttons[button];
		}

		public static bool GetMouseButton (int button) {
			return buttons[button];
		}

		public static bool GetKeyDown (KeyCode code) {
			return key == code;
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine(message);
		}

		// Draws nothing: there is no renderer.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Application {

		public static bool isPlaying { get; private set; } = true;

		// The start program stops.
		public static void Quit () {
			isPlaying = false;
		}
	}
}

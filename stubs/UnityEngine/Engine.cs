// Stand-in for the Unity engine: the part of it that the host drives. It holds the scene's
// objects, runs a frame (Awake, Start, FixedUpdate in 0.02 s steps, Update, animation, LateUpdate,
// OnGUI), copies objects for Instantiate, and destroys and loads at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedTime;

		internal static IEnumerable<GameObject> Active() { return objects.Where(o => o.activeInHierarchy); }

		static IEnumerable<GameObject> Tree(GameObject root) {
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));
		}

		internal static void Call(MonoBehaviour script, string name, object value = null) {
			string key = script.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}

		// Awake for each script of an active object that has not had it.
		internal static void Wake() {
			for (int i = 0; i < objects.Count; i++)
				if (objects[i].activeInHierarchy)
					foreach (MonoBehaviour script in objects[i].components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList()) {
						script.awoken = true;
						Call(script, "Awake");
					}
		}

		// Takes a prefab out of the scene, as Unity keeps prefabs out of it.
		internal static void Prefab(GameObject root) {
			foreach (GameObject o in Tree(root)) objects.Remove(o);
		}

		internal static GameObject Copy(GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			// References inside the copy point at the copy.
			foreach (Component component in map.Values.OfType<Component>())
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = field.GetValue(component) as Object, mapped;
						if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) field.SetValue(component, mapped);
					}
			Wake();
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			// Set directly, so no Awake runs before the copy is whole and its references point at it.
			copy.self = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.components.Where(c => !(c is Transform))) {
				Component clone = component.Copy();
				clone.gameObject = copy;
				MonoBehaviour script = clone as MonoBehaviour;
				if (script != null) script.awoken = script.started = false;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Each(string name) {
			foreach (GameObject o in objects.ToList())
				foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
					if (!o.destroyed && o.activeInHierarchy && script.enabled && script.started) Call(script, name);
		}

		internal static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Start once before the first Update; objects made by a Start are started in turn.
			for (int i = 0; i < objects.Count; i++)
				if (objects[i].activeInHierarchy)
					foreach (MonoBehaviour script in objects[i].components.OfType<MonoBehaviour>().Where(s => s.enabled && !s.started).ToList()) {
						script.started = true;
						Call(script, "Start");
					}
			for (fixedTime += Time.deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f) Each("FixedUpdate");
			Each("Update");
			foreach (Animation animation in Active().SelectMany(o => o.components.OfType<Animation>()).ToList()) animation.Advance(Time.deltaTime);
			Each("LateUpdate");
			GUI.drawn.Clear();
			Each("OnGUI");
			Input.pressed.Clear();
			Input.click = null;
			if (Application.pending != null) Load(Application.pending);
			foreach (GameObject o in destroying.ToList()) Remove(o);
			destroying.Clear();
		}

		static void Remove(GameObject root) {
			root.transform.parent = null;
			foreach (GameObject o in Tree(root).ToList()) {
				o.destroyed = true;
				foreach (Component component in o.components) component.destroyed = true;
				objects.Remove(o);
			}
		}

		// Every object but those kept by DontDestroyOnLoad goes, and the host's builder makes the
		// new scene.
		internal static void Load(string name) {
			Application.pending = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o);
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(Application.levels, name);
			Application.build(name);
			Wake();
		}
	}
}

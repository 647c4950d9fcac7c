// Stands in for the Unity engine, which can't run here: its objects and components, with only what the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			// Children are not copied here, unlike Unity, which clones the whole hierarchy.
			foreach (var component in original.components)
				if (!(component is Transform))
					copy.Add((Component)component.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// This removes at once, unlike Unity, which delays destruction until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object target) {
			if (target is Component component)
				component.gameObject.components.Remove(component);
			else
				Engine.objects.Remove((GameObject)target);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach (var component in components)
				if (component is T found)
					return found;
			return default;
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

		// Calls the method on each script of this object, as the engine does for a contact.
		public void SendMessage(string methodName, object value) {
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour behaviour)
					Engine.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform FindChild(string name) => children.Find(t => t.gameObject.name == name);
	}
}

// Stand-in for the Unity engine's scene objects, not the engine: plain classes with only the
// members that the game and its host call. Nothing is rendered and there is no real physics:
// a collider is a box around its object's position. Transform.Translate moves by the amount given
// in world space: the object's rotation is not applied.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static void Destroy(Object obj) {
			if (obj == null) return;
			// Destroy takes effect at once here, removing the object from the scene, whereas Unity
			// destroys it at the end of the current frame.
			obj.destroyed = true;
			if (obj is GameObject gameObject) Engine.scene.Remove(gameObject);
			else if (obj is Component component) component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource>();

		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() {
			foreach (var component in components) if (component is T found) return found;
			return default;
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method of that name, public or private, on each behaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null) {
			// A method that no behaviour has is silently skipped here, whereas Unity's SendMessage
			// logs an error by default when nothing receives it.
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour) Engine.Call(component, methodName, value);
		}

		public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set { var keep = position; parentTransform = value; position = keep; }
		}

		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName, null)); }
	}

	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other) {
			var d = transform.position - other.transform.position;
			return System.Math.Abs(d.x) * 2 <= size.x + other.size.x && System.Math.Abs(d.y) * 2 <= size.y + other.size.y
				&& System.Math.Abs(d.z) * 2 <= size.z + other.size.z;
		}
	}

	public class CharacterController : Collider {
		/// <summary>
		/// Move here shifts the object freely with no collision, unlike Unity's
		/// CharacterController.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; Debug.Log("audio: " + gameObject.name + " plays"); }
		public void Stop() { isPlaying = false; Debug.Log("audio: " + gameObject.name + " stops"); }
	}

	public class Animation : Component {
		public string playing;
		public void Play(string animation) { playing = animation; }
	}
}

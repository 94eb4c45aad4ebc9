// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			return (Alive(a) || Alive(b)) ? ReferenceEquals(a, b) : true;
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public static implicit operator bool(Object o) {
			return Alive(o);
		}
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Clones a prefab's whole hierarchy into the current scene, then wakes its behaviours.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject clones here, and the clone keeps the original's name, where Unity
			// adds "(Clone)".
			GameObject clone = ((GameObject)original).Clone(null);
			clone.transform.localPosition = position;
			clone.transform.localEuler = rotation.eulerAngles;
			clone.Awake();
			return clone;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal bool asset;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			asset = Player.asset;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset)
				Player.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			// Only the flag changes; Unity also sends OnEnable or OnDisable to the behaviours.
			active = value;
		}

		public Component GetComponent(Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}
		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}
		/// <summary>
		/// Inactive children are searched too, unlike Unity's default, which skips inactive
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!asset)
				Player.Send(c, "Awake");
			return c;
		}

		public static GameObject Find(string name) {
			return Player.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public void SampleAnimation(AnimationClip clip, float time) {
			clip.Sample(this, time);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		internal GameObject Clone(Transform parent) {
			GameObject go = new GameObject(name);
			go.tag = tag;
			go.active = active;
			foreach (Component c in components) {
				if (c is Transform)
					continue;
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			go.transform.localPosition = transform.localPosition;
			go.transform.localEuler = transform.localEuler;
			go.transform.parent = parent;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(go.transform);
			return go;
		}

		internal void Awake() {
			foreach (Component c in components.ToArray())
				Player.Send(c, "Awake");
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Awake();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		// A member-wise copy for Instantiate; parts with state of their own copy it in Cloned.
		internal Component Copy() {
			// Reference fields stay shared, so one aimed at another part of the prefab keeps
			// aiming at the original; Unity redirects it to the copy.
			Component c = (Component)MemberwiseClone();
			c.Cloned();
			return c;
		}
		internal virtual void Cloned() {
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		internal Vector3 localEuler;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		// World position: the parent's position plus the local one.
		public Vector3 position {
			// Parent rotation and scale are ignored, unlike Unity.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Euler angles add up along the parents (parents turn only about z, tiles about y).
		public Quaternion rotation {
			get { return new Quaternion(_parent == null ? localEuler : _parent.rotation.eulerAngles + localEuler); }
		}

		public void Rotate(Vector3 eulerAngles) {
			localEuler = new Quaternion(localEuler + eulerAngles).eulerAngles;
		}

		public Transform parent {
			get { return _parent; }
			// The local position stays, so the world position moves; Unity's parent setter keeps
			// the world position instead.
			set {
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform Find(string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}
}

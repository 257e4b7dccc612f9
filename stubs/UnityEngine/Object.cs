// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): what the game's scripts call, run by Host in place of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsDead { get { return destroyed; } }

		public static bool operator ==(Object a, Object b) {
			bool aDead = (object)a == null || a.IsDead, bDead = (object)b == null || b.IsDead;
			return aDead || bDead ? aDead && bDead : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return base.Equals(o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		/// <summary>
		/// The cast accepts only a GameObject, so passing a lone component throws
		/// InvalidCastException. Unity's Instantiate also takes a component, cloning its whole
		/// object and returning the copied component.
		/// </summary>
		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map) {
				if (pair.Value is Component c) {
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) {
								f.SetValue(c, mapped);
							}
						}
					}
				}
			}
			Host.Wake(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				// Components are copied field by field with MemberwiseClone, so any list or
				// dictionary a field holds stays shared with the original. An Animator's
				// parameters are the only exception. Unity copies serialized fields instead.
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				if (clone is Behaviour b) {
					b.awoken = b.live = b.started = false;
				}
				if (clone is Animator a) {
					a.parameters = new Dictionary<string, object>(a.parameters);
				}
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform) {
				Copy(child.gameObject, go.transform, map);
			}
			return go;
		}

		public static void Destroy(Object obj) {
			Host.destroying.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		internal bool prefab;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Host.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) {
					return t;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => c as T).ToArray();
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type && !c.destroyed);
		}

		public void SendMessage(string methodName, object value = null) {
			if (!Host.Send(this, methodName, value)) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// This stub matches the whole name only. Unity also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Host.scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.scene.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool IsDead { get { return destroyed || gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, live, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Host.Wake(gameObject); }
		}

		// Calls a message by reflection, as the engine does; an exception is logged, not thrown.
		internal bool Call(string methodName, params object[] args) {
			if (!methods.TryGetValue((GetType(), methodName), out MethodInfo m)) {
				for (Type t = GetType(); m == null && t != typeof(Behaviour); t = t.BaseType) {
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == methodName);
				}
				methods[(GetType(), methodName)] = m;
			}
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(this, m.GetParameters().Length == args.Length ? args : null);
			} catch (Exception e) {
				Exception inner = e.InnerException ?? e;
				Debug.Log(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace?.Split('\n')[0]);
			}
			return true;
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, with only the
// members that this project calls. Engine.cs runs their lifecycle, frames and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Unity's "fake null": a destroyed object equals null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => o != null;
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// The cast to GameObject makes Destroy of a component throw InvalidCastException here,
		/// where Unity removes only that component.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => Engine.Destroy ((GameObject)obj, t);
		/// <summary>
		/// Only a GameObject can be cloned here; Unity can also clone a component and returns the
		/// copy of that component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate ((GameObject)original, position, rotation);
		public static void DontDestroyOnLoad (Object target)
		{
			Engine.Root ((GameObject)target).kept = true;
		}
		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();
		public static T[] FindObjectsOfType<T> () where T : Object =>
			Engine.Live.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		internal object Clone () => MemberwiseClone ();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.Live.Add (this);
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activated (this, value);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component
		{
			var c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) Engine.Wake (c);
			return c;
		}

		public static GameObject Find (string name) => Engine.Live.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// The options are ignored and the result of Send is dropped, so a message with no receiver
		/// passes silently here, where Unity logs an error under RequireReceiver.
		/// </summary>
		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send (methodName, new object[0]);
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send (methodName, new[] { value });

		/// <summary>Calls every method of that name and argument count on this object's components,
		/// converting the arguments to its parameter types; false when none has it.</summary>
		public bool Send (string methodName, object[] args)
		{
			bool found = false;
			foreach (var c in components.ToArray ()) {
				var m = c.GetType ().GetMethods (Engine.All).FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == args.Length);
				if (m == null) continue;
				found = true;
				var types = m.GetParameters ().Select (p => p.ParameterType).ToArray ();
				Engine.Call (c, m, args.Select ((a, i) => Convert.ChangeType (a, types [i], CultureInfo.InvariantCulture)).ToArray ());
			}
			return found;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal bool awoken, started, updated;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		/// <summary>
		/// Inactive children are searched too here, where Unity's GetComponentsInChildren without
		/// an argument skips inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			var found = new List<T> ();
			void Collect (Transform t)
			{
				found.AddRange (t.gameObject.components.OfType<T> ());
				foreach (var child in t.children) Collect (child);
			}
			Collect (transform);
			return found.ToArray ();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Enabled (this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);
		public void StartCoroutine (string methodName, object value = null)
		{
			var args = value == null ? new object[0] : new[] { value };
			var m = GetType ().GetMethods (Engine.All).First (x => x.Name == methodName && x.GetParameters ().Length == args.Length);
			Engine.StartCoroutine (this, (IEnumerator)m.Invoke (this, args));
		}
		public void Invoke (string methodName, float time) => Engine.Invoke (this, methodName, time);
		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

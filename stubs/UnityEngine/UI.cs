// Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events): the widgets
// keep what the scripts set; a click or a slider change calls the listeners the scene wired.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) => calls.Add (call);
		public void Invoke () { foreach (var call in calls.ToArray ()) call (); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> call) => calls.Add (call);
		public void Invoke (T0 arg0) { foreach (var call in calls.ToArray ()) call (arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp (value, 0, 1); }
		/// <summary>No renderer: nothing fades.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { }
	}

	public class Text : Behaviour { public string text = ""; }

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : Behaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();
		public float value {
			get => current;
			set {
				value = Mathf.Clamp (value, 0, 1);
				if (current == value) return;
				current = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}

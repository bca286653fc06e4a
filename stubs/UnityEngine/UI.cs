// Stand-in for Unity's UI, UnityEvents and pointer events: no Unity here.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> l in listeners.ToArray()) l(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// An empty class that is built with no arguments, unlike Unity's PointerEventData, whose
	/// constructor takes an EventSystem and which carries pointer data.
	/// </summary>
	public class PointerEventData { }

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	/// <summary>A change of isOn calls the onValueChanged listeners.</summary>
	public class Toggle : Behaviour
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		public bool isOn
		{
			get => on;
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1;
	}

	public class Dropdown : Behaviour
	{
		public int value;
	}

	public class InputField : Behaviour
	{
		public int characterLimit;
	}
}

// Stand-in for Unity's UI: images, buttons and sliders hold their state; the Host clicks and slides them.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action _calls;

		public void AddListener (Action call)
		{
			_calls += call;
		}

		public void Invoke ()
		{
			_calls?.Invoke ();
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent ();
		public SpriteState spriteState;

		public Image image => GetComponent<Image> ();
	}

	public class Slider : Behaviour
	{
		float _value;

		public float minValue;
		public float maxValue = 1f;
		public UnityEvent onValueChanged = new UnityEvent ();

		public float value
		{
			get { return _value; }
			// Unlike Unity's Slider, setting value here does not invoke onValueChanged.
			set { _value = Mathf.Clamp (value, minValue, maxValue); }
		}
	}
}

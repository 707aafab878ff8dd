// Stand-in for Unity's engine: the UI components (UnityEngine.UI) that the game's scripts use.
// Nothing is drawn; a button is pressed by invoking its onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1);
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			internal readonly List<Action> Listeners = new List<Action>();

			public void AddListener(Action call)
			{
				Listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (Action call in Listeners.ToArray())
				{
					call();
				}
			}

			internal ButtonClickedEvent Copy()
			{
				ButtonClickedEvent copy = new ButtonClickedEvent();
				copy.Listeners.AddRange(Listeners);
				return copy;
			}
		}
	}
}

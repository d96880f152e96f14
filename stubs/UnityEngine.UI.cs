// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): the members the game's
// scripts call, holding their values as the real ones do.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Color color = new Color(1, 1, 1, 1);

		/// <summary>Kept within 0..1.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = System.Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The host sets the clicked object.</summary>
	public class EventSystem
	{
		public static readonly EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}

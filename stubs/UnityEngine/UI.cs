// Stand-in for the Unity engine: the UI components that the scripts fill in; nothing is drawn.
using System;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {

		float fill = 1;
		public Sprite sprite;

		/// <summary>
		/// Kept between 0 and 1.
		/// </summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// The scripts name this namespace; Application.LoadLevel does their scene loading.
	/// </summary>
	public static class SceneManager { }
}

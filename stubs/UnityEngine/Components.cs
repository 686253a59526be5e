// Stand-in for the Unity engine: animation, sound, art and 2D physics components. They keep what they
// are given; there is no physics simulation, no rendering and no sound device.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {

		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}

		public bool GetBool(string name)
		{
			return parameters.TryGetValue(name, out bool value) && value;
		}

		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, bool>(parameters);
			return copy;
		}
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	/// <summary>
	/// Writes the name of each clip it plays to the console.
	/// </summary>
	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[sound] " + clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[sound] " + clip.name);
		}

		/// <summary>
		/// The engine plays the clip on an object of its own, which outlives the caller.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("[sound] " + clip.name);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Rigidbody2D : Component {

		public float gravityScale = 1;
		public bool isKinematic;
		public Vector2 velocity;
		/// <summary>
		/// All the force added, which no simulation step spends.
		/// </summary>
		public Vector2 totalForce;

		public void AddForce(Vector2 force)
		{
			totalForce = totalForce + force;
		}

		public void Sleep()
		{
			velocity = new Vector2(0, 0);
		}
	}

	public class Collider2D : Behaviour { }

	/// <summary>
	/// A box of the given size, centred on its object.
	/// </summary>
	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2(1, 1);

		internal bool Crosses(Vector2 start, Vector2 end)
		{
			Vector2 centre = transform.position;
			float enter = 0, exit = 1;
			for (int axis = 0; axis < 2; axis++) {
				float from = start[axis], along = end[axis] - from, low = centre[axis] - size[axis] / 2, high = centre[axis] + size[axis] / 2;
				if (along == 0) {
					if (from < low || from > high)
						return false;
					continue;
				}
				float a = (low - from) / along, b = (high - from) / along;
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			return enter <= exit;
		}
	}

	/// <summary>
	/// A contact as the host reports it, made on the other object's collider.
	/// </summary>
	public class Collision2D {

		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}

		public Collider2D collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit2D {

		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D {

		/// <summary>
		/// Hits the first box of an enabled collider on an active object, in a layer of the mask, that the
		/// segment crosses.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			foreach (GameObject go in Engine.objects) {
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (box != null && box.enabled && go.activeInHierarchy && (layerMask & 1 << go.layer) != 0 && box.Crosses(start, end))
					return new RaycastHit2D { collider = box };
			}
			return new RaycastHit2D();
		}
	}

	public struct LayerMask {

		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };

		/// <summary>
		/// Each new name takes the next free user layer, from 8.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!layers.TryGetValue(layerName, out int layer))
				layers[layerName] = layer = layers.Count + 7;
			return layer;
		}
	}

	public class HideInInspector : Attribute { }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : Attribute { }
}

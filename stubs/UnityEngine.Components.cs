// Stand-in for Unity's UnityEngine components and assets: physics bodies, colliders, animators, renderers and sound.
// There is no collision detection, rendering or audio: what the scripts set is kept, and triggers and sounds are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		public float mass = 1f;
		internal float angularVelocity;

		// Force over one physics step of 0.02 s
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x / mass * 0.02f, velocity.y + force.y / mass * 0.02f);
		}

		public void AddTorque(float torque)
		{
			angularVelocity += torque / mass * 0.02f;
		}
	}

	public class ConstantForce2D : Behaviour
	{
		public Vector2 force;
	}

	public class HingeJoint2D : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
		public PhysicsMaterial2D sharedMaterial;
	}

	public class Collision2D
	{
		public Collider2D collider;

		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}
	}

	public class PhysicsMaterial2D : Object
	{
	}

	public class Animator : Behaviour
	{
		public List<string> Triggers = new List<string>();

		public void SetTrigger(string name)
		{
			Triggers.Add(name);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		internal override Component Clone()
		{
			Animator copy = (Animator)base.Clone();
			copy.Triggers = new List<string>();
			return copy;
		}
	}

	// No animator controller exists here, so no state name matches
	public struct AnimatorStateInfo
	{
		public bool IsName(string name)
		{
			return false;
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	// No pixels are kept: nothing is drawn here
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public List<AudioClip> Played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			Played.Add(clip);
		}

		internal override Component Clone()
		{
			AudioSource copy = (AudioSource)base.Clone();
			copy.Played = new List<AudioClip>();
			return copy;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
				return found == null ? null : found.GetComponent<Camera>();
			}
		}
	}
}

// Stand-in for the Unity engine (UnityEngine), written from the game's callers: colliders (box hit test), animation and
// sound components (they play nothing).
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			if (!enabled || !gameObject.active || !bounds.IntersectRay(ray, out d) || d > distance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				// world box around the eight transformed corners
				Vector3 e = size * 0.5f, lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
					lo = Vector3.Min(lo, p); hi = Vector3.Max(hi, p);
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	// Clips are only names with a length (a prefab gives them as "clips":[{"name":"Idle","length":1.5}]); playing marks
	// the state and moves nothing.
	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		public AnimationState[] clips = new AnimationState[0];
		public WrapMode wrapMode;
		public AnimationState this[string name] { get { return clips.FirstOrDefault(s => s.name == name); } }
		public bool Play() { return clips.Length > 0 && Play(clips[0].name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			Stop();
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void Stop() { foreach (AnimationState s in clips) s.enabled = false; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		public void Play() { }
		public void Stop() { }
	}
}

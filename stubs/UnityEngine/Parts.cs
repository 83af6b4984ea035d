// Stand-in for Unity's media, physics and camera components. They remember what they were told to
// do; nothing is drawn or heard.

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		double playedAt = double.NegativeInfinity;
		float startTime;

		public AudioClip clip { get; set; }
		public float time { get { return startTime; } set { startTime = value; } }
		public float pitch { get; set; } = 1f;

		public bool isPlaying
		{
			get { return clip != null && Engine.time - playedAt < clip.length - startTime; }
		}

		public void Play()
		{
			playedAt = Engine.time;
			Debug.Log("Sound: " + (clip != null ? clip.name : name));
		}

		public void Stop() { playedAt = double.NegativeInfinity; }
	}

	public class Animation : Behaviour
	{
		public void Play() { }

		public void Play(string animation) { }
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		public string state = "Idle";

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }

		public void Play(string stateName) { state = stateName; }

		public void SetTrigger(string trigger) { }
	}

	public class ParticleSystem : Component
	{
		public int maxParticles { get; set; }

		public void Play() { }
	}

	/// <summary>The screen maps one to one onto the world's x and y; a ray looks along z.</summary>
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000f)); }
	}

	public static class Physics
	{
		/// <summary>Hits the nearest enabled collider of an active object whose box holds the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			BoxCollider best = null;
			float bestZ = 0;
			foreach (GameObject go in Engine.Objects)
			{
				if (!go.activeInHierarchy) continue;
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) continue;
				Vector3 p = go.transform.position + box.center;
				if (System.Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= box.size.y / 2
					&& (best == null || p.z < bestZ))
				{
					best = box;
					bestZ = p.z;
				}
			}
			if (best == null) return false;
			hit = new RaycastHit { collider = best, point = new Vector3(ray.origin.x, ray.origin.y, bestZ) };
			return true;
		}
	}
}

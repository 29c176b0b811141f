// Stand-in for the Unity engine: ParticleSystem; keeps its state and time, emits nothing.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public Color startColor = Color.white;

		public float startSize = 1f;

		public float startSpeed = 1f;

		public float startLifetime = 1f;

		public float duration = 1f;

		public bool loop = true;

		public float time;

		public float playbackSpeed = 1f;

		public bool isPlaying { get; private set; }

		public bool isStopped
		{
			get { return !isPlaying; }
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			isPlaying = false;
			time = 0f;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Clear()
		{
		}

		public void Simulate(float t)
		{
			Simulate(t, true, true);
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
			time = restart ? t : time + t;
		}
	}
}

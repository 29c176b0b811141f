// Stand-in for the Unity engine: ParticleSystem; keeps its start colour, emits nothing.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public Color startColor = Color.white;

		public void Simulate(float t, bool withChildren, bool restart)
		{
		}
	}
}

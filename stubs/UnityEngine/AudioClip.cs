// Stand-in for the Unity engine: AudioClip asset (nothing is played).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}

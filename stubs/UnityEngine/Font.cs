// Stand-in for the Unity engine: Font asset (nothing is drawn).
namespace UnityEngine
{
	public sealed class Font : Object
	{
	}
}

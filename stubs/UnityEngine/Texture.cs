// Stand-in for the Unity engine: Texture asset (nothing is drawn).
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}

// Stand-in for the Unity engine: UnityEngine.UI.Text, a label that keeps its text.
namespace UnityEngine.UI
{
	public class Text
	{
		public string text = string.Empty;
	}
}

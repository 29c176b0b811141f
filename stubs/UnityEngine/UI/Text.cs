// Stand-in for the Unity engine: UI Text; keeps its text and style, draws nothing.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		[SerializeField]
		protected string m_Text = "";

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		public int fontSize = 14;

		public bool supportRichText = true;
	}
}

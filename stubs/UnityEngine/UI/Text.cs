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

		public Font font { get; set; }

		public int fontSize = 14;

		public FontStyle fontStyle;

		public TextAnchor alignment;

		public bool supportRichText = true;

		public bool resizeTextForBestFit;

		public float lineSpacing = 1f;

		public HorizontalWrapMode horizontalOverflow;

		public VerticalWrapMode verticalOverflow;

		public virtual float preferredWidth
		{
			get { return m_Text.Length * fontSize; }
		}

		public virtual float preferredHeight
		{
			get { return (m_Text.Split('\n').Length) * fontSize * lineSpacing; }
		}
	}
}

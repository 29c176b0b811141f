namespace Libra.Unity.UI
{
	/// <summary>
	/// The data side of an icon: obj is what it shows, comIcon the cell it is bound to, and OnView draws obj into that cell.
	/// </summary>
	public class IconView
	{
		public object obj;
		public ComIcon comIcon;

		public virtual void OnView()
		{
		}
	}
}

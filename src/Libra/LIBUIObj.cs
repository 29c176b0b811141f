namespace Libra
{
	/// <summary>
	/// A screen or pop-up. A screen (GetPop false) hides what lies below it on the stack; a pop-up is
	/// drawn over the current screen, which stays visible.
	/// </summary>
	public class LIBUIObj : LIBObj
	{
		protected virtual bool GetPop()
		{
			return false;
		}

		internal bool IsPop()
		{
			return GetPop();
		}

		internal virtual void SetVisible(bool visible)
		{
		}
	}
}

namespace Libra
{
	/// <summary>
	/// A dialog on the stack, drawn over the current screen. Its click listener closes it with Cancel.
	/// </summary>
	public class AlertDialog : LIBUIObj
	{
		public void Cancel()
		{
			Finish();
		}

		protected override bool GetPop()
		{
			return true;
		}
	}
}

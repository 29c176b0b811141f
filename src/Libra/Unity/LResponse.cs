namespace Libra.Unity
{
	/// <summary>
	/// A reply or event from the network process; ResponseID picks the receivers it goes to.
	/// </summary>
	public abstract class LResponse
	{
		public abstract int ResponseID { get; }
	}
}

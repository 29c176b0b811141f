namespace Libra.Unity
{
	/// <summary>
	/// A request handed to the network process; RequestID is the code of the reply it waits for.
	/// </summary>
	public abstract class LRequest
	{
		public int RequestID;
	}
}

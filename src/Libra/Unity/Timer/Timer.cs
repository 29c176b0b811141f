namespace Libra.Unity.Timer
{
	/// <summary>
	/// The framework's timers; the town keeps a handle of one.
	/// </summary>
	public class Timer
	{
		public interface ITimerHandler
		{
		}
	}
}

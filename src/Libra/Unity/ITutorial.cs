namespace Libra.Unity
{
	/// <summary>
	/// A tutorial run by TutorialManager: polled until it can start, then started, updated each frame and ended.
	/// </summary>
	public interface ITutorial
	{
		bool IsCanStart();

		void OnStart();

		void OnUpdate();

		void OnEnd();
	}
}

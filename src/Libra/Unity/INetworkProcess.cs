namespace Libra.Unity
{
	public interface INetworkProcess
	{
		void OnStartToConnect();

		void OnSendRequest(LRequest request);

		void OnCloseConnection();

		/// <summary>
		/// The next reply or event, or null when there is none to hand out now.
		/// </summary>
		LResponse PopResponse();

		long OnGetServerTimeStamp();

		int OnGetOffsetMillisecond();
	}
}

/*
 * Tests the client's network handler against a GameSocketServer: connecting and logging in, error
 * replies, pushes, refused logins and reconnection. The constructor installs a GNetworkProcess
 * whose callbacks record pending-request counts and error codes, and a receiver that records
 * socket events. Tests move everything forward by calling the handler's Update through Pump.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.tellaren.legend.net.protocol;
using g.net;
using GameServer;
using Libra.Unity;
using UnityEngine.Events;
using Xunit;

[Collection("Network")]
public class NetworkTests : IDisposable
{
	/// <summary>
	/// Not readonly, because the reconnect test replaces it with a new server on the same port.
	/// </summary>
	private GameSocketServer m_Server = new GameSocketServer(0);
	private GNetworkProcess m_Process = new GNetworkProcess();
	private List<int> m_Counts = new List<int>();
	private List<int> m_Errors = new List<int>();
	private List<GSocketEvent> m_Events = new List<GSocketEvent>();

	public NetworkTests()
	{
		TestGame.Reset();
		m_Server.Start();
		m_Process.onProtocolCountChange = count => m_Counts.Add(count);
		m_Process.onProtocolError = code => m_Errors.Add(code);
		NetworkManager.GetHandler().SetNetworkProcess(m_Process);
		Receive(SocketEventResponse.CODE, r => m_Events.Add(((SocketEventResponse)r).SocketEvent));
		// Server id and address must be set before Connect; the address uses the port the server
		// was given.
		ConstantData.ServerId = 1;
		ConstantData.GameServerAddress = "127.0.0.1:" + m_Server.Port;
	}

	public void Dispose()
	{
		TestGame.Reset();
		m_Server.Stop();
	}

	private static void Receive(int code, UnityAction<LResponse> receiver)
	{
		NetworkManager.GetHandler().RegisterResponseReceiver(code, receiver);
	}

	private static void Pump(Func<bool> done)
	{
		// Polls the handler every 5 ms until done holds, and fails the test after 10 seconds.
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!done())
		{
			Assert.True(DateTime.UtcNow < end, "timed out");
			NetworkManager.GetHandler().Update();
			Thread.Sleep(5);
		}
	}

	private void Connect(string uid)
	{
		ConstantData.UID = uid;
		NetworkManager.GetHandler().StartToConnect();
		// Waits for the first socket event, whether it is a connect or a close.
		Pump(() => m_Events.Count > 0);
	}

	[Fact]
	public void ConnectsLogsInAndGetsThePlayer()
	{
		List<LResponse> replies = new List<LResponse>();
		Receive(1012, replies.Add);
		Connect("player-1");
		Assert.Equal(GSocketEventType.CONNECTION_NEWCONNECT, m_Events[0].GetStype());

		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		// Sending raises the pending count to 1 at once, and the reply brings it back to 0.
		Assert.Equal(1, m_Counts[m_Counts.Count - 1]);
		Pump(() => replies.Count > 0);

		Assert.Equal(0, m_Counts[m_Counts.Count - 1]);
		PPlayer player = ((GetPlayerDataResponse)replies[0]).Player;
		Assert.Same(player, GameData.GetInstance().Player);
		// The server time stamp in milliseconds must lie within 5 seconds of the local clock.
		Assert.True(Math.Abs(NetworkManager.GetHandler().GetServerTimeStamp() - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) < 5000);
		Assert.Empty(m_Errors);
	}

	[Fact]
	public void ErrorReplyGoesToOnProtocolErrorOnly()
	{
		List<LResponse> replies = new List<LResponse>();
		Receive(1111, replies.Add);
		Connect("player-2");

		NetworkManager.GetHandler().SendRequest(new CheatRequest());
		Pump(() => m_Errors.Count > 0);

		// Code 1111 is unknown to the server. Its error reaches onProtocolError and clears the
		// pending count, and one more Update shows that the 1111 receiver never fires.
		Assert.Equal(new[] { GameSocketServer.ERROR_UNKNOWN_REQUEST }, m_Errors);
		Assert.Equal(0, m_Counts[m_Counts.Count - 1]);
		NetworkManager.GetHandler().Update();
		Assert.Empty(replies);
	}

	[Fact]
	public void PushReachesItsReceiver()
	{
		List<string> messages = new List<string>();
		Receive(2, r => messages.Add(((RollingMessageResponse)r).messageString));
		Connect("player-3");

		m_Server.PushRollingMessage("server restarts at noon");
		Pump(() => messages.Count > 0);

		Assert.Equal(new[] { "server restarts at noon" }, messages);
	}

	[Fact]
	public void RefusedLoginClosesWithItsCauseAndNoRetry()
	{
		// An empty uid is refused at login.
		Connect(string.Empty);

		Assert.Equal(GSocketEventType.CLOSE_CAUSE_CLOSED, m_Events[0].GetStype());
		Assert.Equal(GameSocketServer.ERROR_NOT_LOGGED_IN, m_Events[0].GetCode());
		// Waiting 1.2 seconds and updating again yields no second event, so no reconnect was
		// tried.
		Thread.Sleep(1200);
		NetworkManager.GetHandler().Update();
		Assert.Single(m_Events);
	}

	[Fact]
	public void LostConnectionReconnectsAndSendsTheUnansweredRequest()
	{
		List<LResponse> replies = new List<LResponse>();
		Receive(1012, replies.Add);
		Connect("player-4");
		int port = m_Server.Port;
		m_Server.Stop();

		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		// Restarting on the same port lets the handler reconnect, and the request sent while the
		// server was down is answered after CONNECTION_COMPLETED.
		m_Server = new GameSocketServer(port);
		m_Server.Start();
		Pump(() => replies.Count > 0);

		Assert.Equal(new[] { GSocketEventType.CONNECTION_NEWCONNECT, GSocketEventType.CONNECTION_COMPLETED }, m_Events.ConvertAll(e => e.GetStype()));
		Assert.Equal(0, m_Counts[m_Counts.Count - 1]);
	}

	private class CheatRequest : GRequest
	{
		public CheatRequest() : base(1111, "")
		{
		}
	}
}

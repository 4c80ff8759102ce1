// The network core of S02_NETWORK_OBJECT against the server stand-in (in-process, free loopback port):
// the server list, the login round trip, an error result, the framing of replies, the version refusal.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetworkTests : IDisposable
{
	readonly GameServer.Server mServer = new GameServer.Server();
	readonly S02_NETWORK_OBJECT mNet;

	public NetworkTests()
	{
		EngineHost.Reset();
		EngineHost.SetPlayerPrefsFile(Path.Combine(Directory.CreateTempSubdirectory().FullName, "prefs"));
		mServer.PlayerLimit = 321;
		mServer.Start(0);
		S02_NETWORK_OBJECT.mLOCATE_ADDRESS = "127.0.0.1:" + mServer.Port;
		mNet = S02_NETWORK_OBJECT.Instance;
	}

	public void Dispose()
	{
		mNet.Close();
		mServer.Stop();
		EngineHost.Reset();
	}

	// Runs frames until the condition holds (the server answers on its own threads).
	static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++)
		{
			Thread.Sleep(5);
			EngineHost.Step();
		}
		Assert.True(done());
	}

	// A reply id from the shared table (internal to both assemblies).
	static int ReplyId(string name)
	{
		return (int)typeof(S02_NETWORK_OBJECT).Assembly.GetType("PACKET_REPLY_ID").GetField(name).GetValue(null);
	}

	// The locate list, then the listed server, then T_LOAD with the title screen's arguments.
	void Login(string id, string password)
	{
		Assert.Equal(0, mNet.GetLocateInfo());
		Assert.Equal(1, mNet.mTOTAL_LOCATE_INFO_NUM);
		Assert.Equal(0, mNet.Connect(mNet.mLOCATE_INFO[0].mServerIP, mNet.mLOCATE_INFO[0].mServerPort));
		Assert.True(mNet.T_LOAD(mNet.mVERSION_VALUE, 0, id, string.Empty, password));
		StepUntil(() => S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM == 321);
	}

	[Fact]
	public void LoginRoundTrip()
	{
		Login("user1", "pw");

		Assert.Equal(1, S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER);
		// The reply cleared the wait and kept the socket: the next request goes out.
		Assert.True(mNet.T_ZONE_1(1, 0));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void WrongPasswordClosesTheSocket()
	{
		// The account is made by its first login, with the right password.
		Login("user2", "right");
		mNet.Close();
		S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = 0;
		Login("user2", "wrong");

		// R_LOAD_OK cleared the wait before its error branch, so false here means no socket.
		Assert.False(mNet.T_LOAD(mNet.mVERSION_VALUE, 0, "user2", string.Empty, "right"));
		Assert.False(mNet.mNetworkErrorState);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RepliesInOneReadAreAllHandled()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Assert.Equal(0, mNet.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		using Socket peer = listener.AcceptSocket();
		listener.Stop();

		byte[] num = new GameServer.Reply(ReplyId("R_PLAYER_NUM_INFO")).Int(555).Int(7).ToArray();
		byte[] peace = new GameServer.Reply(ReplyId("R_PEACE_CHANNEL_TIME")).Int(99).ToArray();
		byte[] last = new GameServer.Reply(ReplyId("R_PLAYER_NUM_INFO")).Int(556).Int(8).ToArray();

		// Two whole replies and the first 10 bytes (header and part of the body) of a third, in one send: one frame handles the two.
		peer.Send(num.Concat(peace).Concat(last.Take(10)).ToArray());
		Thread.Sleep(100);
		EngineHost.Step();
		Assert.Equal(555, S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM);
		Assert.Equal(99, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[0].mPeaceChannelTime);

		// The rest of the third arrives later.
		peer.Send(last.Skip(10).ToArray());
		StepUntil(() => S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM == 556);
		Assert.Equal(8, S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void LocateRefusesAnOldVersion()
	{
		mServer.Version = mNet.mVERSION_VALUE + 1;
		Assert.Equal(4, mNet.GetLocateInfo());
	}
}

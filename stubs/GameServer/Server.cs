// Stand-in for the game's servers: one listener on 127.0.0.1 plays the locate server and the game
// server. Each request is read by the size its id implies and handed to the handler registered for
// its id (Handlers); requests without a handler are read and ignored.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		public const string IP = "127.0.0.1";

		/// <summary>Size of each request, id included, by id, as the T_ functions write them
		/// (1..13 E_PACKET, 14 the locate request, 54..76 TPACKET_CS, the rest literal ids).</summary>
		static readonly int[] RequestSize =
		{
			0, 315, 49, 8, 12, 105, 56, 24, 16, 40, 8, 20, 12, 8, 8,          // 0..14
			12, 8, 12, 12, 12, 12, 12, 12, 12, 12, 16, 16, 12, 20, 4,          // 15..29
			4, 4, 52, 28, 16, 20, 130, 8, 16, 16, 16, 4, 4, 25, 4,             // 30..44
			4, 4, 25, 25, 8, 20, 36, 12, 12, 33, 33, 25, 4, 29, 4,             // 45..59
			25, 8, 4, 25, 25, 25, 25, 12, 245, 29, 33, 46, 25, 25, 25,         // 60..74
			29, 25, 1110, 25, 24, 4, 12, 8, 4,                                 // 75..83
		};

		/// <summary>Request id -> handler. Each area adds its own.</summary>
		public readonly Dictionary<int, Action<Session, Request>> Handlers = new Dictionary<int, Action<Session, Request>>();

		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		public readonly Dictionary<int, Zone> Zones = new Dictionary<int, Zone>();
		public readonly List<Session> Sessions = new List<Session>();

		/// <summary>The client version the locate server accepts.</summary>
		public int Version = 1;
		public int PlayerLimit = 1000;
		public int Port { get; private set; }

		TcpListener mListener;
		int mNextUniqueNumber;

		public Server()
		{
			AddStartHandlers();
			AddItemHandlers();
			AddCommunityHandlers();
			AddCombatHandlers();
			AddBattleHandlers();
			AddTravelHandlers();
		}

		/// <summary>Listens on 127.0.0.1:port (0 = a free port, then see Port).</summary>
		public void Start(int port)
		{
			mListener = new TcpListener(IPAddress.Parse(IP), port);
			mListener.Start();
			Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			mListener.Stop();
			lock (this)
			{
				foreach (Session session in Sessions.ToArray())
				{
					session.Socket.Close();
				}
			}
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					Session session = new Session(mListener.AcceptSocket());
					lock (this)
					{
						Sessions.Add(session);
					}
					new Thread(() => ReadLoop(session)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			// Stop() before this thread first reached AcceptSocket.
			catch (InvalidOperationException) { }
		}

		void ReadLoop(Session session)
		{
			try
			{
				while (true)
				{
					byte[] head = session.Read(4);
					if (head.Length < 4)
					{
						break;
					}
					int id = BitConverter.ToInt32(head, 0);
					if (id <= 0 || id >= RequestSize.Length)
					{
						break;
					}
					byte[] data = new byte[RequestSize[id]];
					head.CopyTo(data, 0);
					byte[] body = session.Read(data.Length - 4);
					if (body.Length < data.Length - 4)
					{
						break;
					}
					body.CopyTo(data, 4);

					Action<Session, Request> handler;
					lock (this)
					{
						if (Handlers.TryGetValue(id, out handler))
						{
							handler(session, new Request(data));
						}
					}
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			lock (this)
			{
				Leave(session);
				Sessions.Remove(session);
			}
			session.Socket.Close();
		}

		public Zone GetZone(int number)
		{
			Zone zone;
			if (!Zones.TryGetValue(number, out zone))
			{
				zone = new Zone();
				Zones[number] = zone;
			}
			return zone;
		}

		/// <summary>Puts an object into a zone with a free object index and a new unique number.</summary>
		public WorldObject Place(int zoneNumber, WorldObject obj)
		{
			Zone zone = GetZone(zoneNumber);
			int index = 0;
			while (zone.Objects.Exists(o => o.Sort == obj.Sort && o.ObjectIndex == index))
			{
				index++;
			}
			obj.ObjectIndex = index;
			obj.UniqueNumber = ++mNextUniqueNumber;
			zone.Objects.Add(obj);
			return obj;
		}
	}

	/// <summary>One client connection.</summary>
	public class Session
	{
		public readonly Socket Socket;
		public Account Account;
		/// <summary>Where this player's avatar stands in the world; null before T_ZONE_2.</summary>
		public WorldObject Object;
		public int ZoneNumber;

		public Session(Socket socket)
		{
			Socket = socket;
		}

		/// <summary>Reads n bytes; fewer when the client closes.</summary>
		public byte[] Read(int n)
		{
			byte[] data = new byte[n];
			int size = 0;
			while (size < n)
			{
				int got = Socket.Receive(data, size, n - size, SocketFlags.None);
				if (got == 0)
				{
					Array.Resize(ref data, size);
					break;
				}
				size += got;
			}
			return data;
		}

		public void Send(Reply reply)
		{
			try
			{
				Socket.Send(reply.ToArray());
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}
	}
}

// Stand-in for the game's servers (locate and game protocol on 127.0.0.1); see README. Its standard
// input is the operator's console (Console.cs).
using System;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		GameServer.Server server = new GameServer.Server();
		server.Start(args.Length > 0 ? int.Parse(args[0]) : 19000);
		Console.WriteLine("server stand-in on " + GameServer.Server.IP + ":" + server.Port);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(server.Command(line));
		}
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}

// Stand-in for the game's auth and session servers: console entry.
// dotnet run --project stubs/GameServer -- [--auth-port 9310] [--session-port 9320] [--tutorial-step 10] [--activation-code CODE] [--war-minutes 30]
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			int authPort = 9310, sessionPort = 9320; byte tutorial = 10; string activation = null, war = null;
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--auth-port") authPort = int.Parse(args[++i]);
				else if (args[i] == "--session-port") sessionPort = int.Parse(args[++i]);
				else if (args[i] == "--tutorial-step") tutorial = byte.Parse(args[++i]);
				else if (args[i] == "--activation-code") activation = args[++i];	// each account is asked for this code until it sends it
				else if (args[i] == "--war-minutes") war = args[++i];
			using var server = new StandInServer(authPort, sessionPort) { FirstTutorialStep = tutorial };
			if (activation != null) { server.AskActivation = true; server.ActivationCode = activation; }
			if (war != null) server.WarMinutes = double.Parse(war, System.Globalization.CultureInfo.InvariantCulture);
			server.Log += Console.WriteLine;
			server.Start();
			Console.WriteLine($"stand-in servers: auth 127.0.0.1:{server.AuthPort}, session 127.0.0.1:{server.SessionPort}");
			// Runs until killed, or until stdin closes (stdin on /dev/null, as for a background job, never closes).
			if (new FileInfo("/proc/self/fd/0").LinkTarget == "/dev/null") Thread.Sleep(Timeout.Infinite);
			while (Console.ReadLine() != null) { }
		}
	}
}

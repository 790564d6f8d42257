// Stand-in for the game's auth and session servers (not the real servers): two loopback listeners; each
// connection sends the 13-byte client-info blob, then framed requests (u16 id, u16 size, payload).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public sealed class StandInServer : IDisposable
	{
		readonly TcpListener auth, session;
		readonly List<ushort> received = new List<ushort>();
		readonly List<Conn> conns = new List<Conn>();
		internal readonly Game Game;
		volatile bool stopped;
		int count;

		public StandInServer(int authPort = 0, int sessionPort = 0)
		{
			auth = new TcpListener(IPAddress.Loopback, authPort);
			session = new TcpListener(IPAddress.Loopback, sessionPort);
			auth.Start();
			session.Start();
			Game = new Game(this);
		}

		public int AuthPort => ((IPEndPoint)auth.LocalEndpoint).Port;
		public int SessionPort => ((IPEndPoint)session.LocalEndpoint).Port;
		public IReadOnlyList<ushort> Received { get { lock (received) return received.ToArray(); } }
		public event Action<string> Log;
		// A login setting a test can turn on: answer the G+ sign-in with "enter an activation code" (100) until the account
		// sent ActivationCode.
		public bool AskActivation;
		public string ActivationCode = "TEST-CODE";
		// The tutorial step new accounts start at (MY_MYINFO): 10 = done; under 10 a new player starts in the tutorial.
		public byte FirstTutorialStep = 10;
		// How long a guild war lasts (GuildBattleConstData.txt); it ends at a ping from one of its players after that.
		public double WarMinutes = Tables.Root("GuildBattleConstData").Element("GUILD_BATTLE_DURATION_TIME_MINUTE").Num("nValue");

		public void Start()
		{
			Accept(auth, "auth");
			Accept(session, "session");
		}

		void Accept(TcpListener l, string kind)
		{
			new Thread(() =>
			{
				while (!stopped)
				{
					Socket s;
					try { s = l.AcceptSocket(); } catch (Exception) { return; }
					var c = new Conn(this, s, kind + "#" + Interlocked.Increment(ref count));
					lock (conns) conns.Add(c);
					new Thread(c.Run) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			stopped = true;
			auth.Stop();
			session.Stop();
			lock (conns) foreach (var c in conns) c.Close();
		}

		// The session of the signed-in account `login`, for what the server pushes to a player unasked.
		internal Conn Session(string login) { lock (conns) return conns.FindLast(c => c.Acc?.Login == login); }

		// A frame for another player's session (a praise, a war's end); a session closing meanwhile misses it.
		internal void Push(string login, ushort id, W w)
		{
			try { Session(login)?.Send(id, w); } catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
		}

		internal void Say(string s) => Log?.Invoke(s);
		internal void Got(ushort id) { lock (received) received.Add(id); }
	}

	sealed class Conn
	{
		readonly StandInServer srv;
		readonly Socket s;
		public readonly string Name;
		public Account Acc;

		// NoDelay: a pushed frame and the answer behind it go out at once (Nagle held the second back past short scripts).
		public Conn(StandInServer srv, Socket s, string name) { this.srv = srv; this.s = s; Name = name; s.NoDelay = true; }

		public void Run()
		{
			try
			{
				byte[] info = Read(13);
				if (info == null) return;
				srv.Say($"{Name} connected, client info \"{Encoding.ASCII.GetString(info).TrimEnd('\0')}\"");
				for (byte[] h; (h = Read(4)) != null;)
				{
					ushort id = (ushort)(h[0] | h[1] << 8);
					byte[] p = Read(h[2] | h[3] << 8);
					if (p == null) break;
					srv.Got(id);
					srv.Say($"{Name} <- {id} {Ids.Name(id)} ({p.Length} bytes)");
					if (!srv.Game.Handle(this, id, new R(p))) break;
				}
			}
			catch (Exception e) when (e is SocketException || e is IOException || e is ObjectDisposedException) { }
			finally
			{
				Close();
				srv.Game.Gone(this);
				srv.Say($"{Name} closed");
			}
		}

		byte[] Read(int n)
		{
			var b = new byte[n];
			for (int got = 0, r; got < n; got += r)
				if ((r = s.Receive(b, got, n - got, SocketFlags.None)) == 0) return null;
			return b;
		}

		public void Send(ushort id, W w)
		{
			lock (this) s.Send(w.Frame(id));
			srv.Say($"{Name} -> {id} {Ids.Name(id)} ({w.B.Count} bytes)");
		}

		public void Close()
		{
			try { s.Shutdown(SocketShutdown.Both); } catch (Exception) { }
			s.Close();
		}
	}
}

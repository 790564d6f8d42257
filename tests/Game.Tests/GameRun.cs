using System;
using System.Diagnostics;
using System.IO;
using GameServer;

// One game at a time: each run's frames wait on real server answers, so runs side by side on a small machine slow each other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the start joins it (scene table, engine stand-in loop, scripted input) in its own process,
// against the game server stand-in started in-process on free loopback ports.
public sealed class GameRun : IDisposable
{
	public readonly StandInServer Server = new StandInServer();
	readonly string m_szDataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	public string Output = "";

	public GameRun() { Server.Start(); Directory.CreateDirectory(m_szDataDir); }

	// Runs the script (the start's commands, one a line) from the first scene, in a fresh data folder or the one of
	// an earlier Play of this run, and returns what the start printed.
	public string Play(string script, string account = "player1")
	{
		string file = Path.Combine(m_szDataDir, "script.txt");
		File.WriteAllText(file, script.Replace("\r", ""));
		var psi = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "start.dll"),
			"--server", "127.0.0.1", "--auth-port", Server.AuthPort.ToString(), "--account", account, "--data", m_szDataDir, "--script", file })
		{ RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = m_szDataDir };
		using var p = Process.Start(psi);
		var err = p.StandardError.ReadToEndAsync();
		Output = p.StandardOutput.ReadToEnd();
		if (!p.WaitForExit(180000)) p.Kill(true);
		Output += err.Result;
		return Output;
	}

	public void Dispose()
	{
		Server.Dispose();
		try { Directory.Delete(m_szDataDir, true); } catch (IOException) { }
	}
}

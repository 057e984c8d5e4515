using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// A fresh scene and data folder for each test, driven through the Player as the README's start
// is; the game server stand-in runs in process on a free loopback port.
public abstract class GameTest : IDisposable
{
	static string s_Server;
	protected readonly string m_Data;
	protected readonly UnityEngine.Player m_Player;

	protected GameTest()
	{
		if (s_Server == null)
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			GameServer.Start(port);
			s_Server = "http://127.0.0.1:" + port;
		}
		Environment.SetEnvironmentVariable("GAME_SERVER", s_Server);
		m_Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		m_Player = UnityEngine.Player.Start(m_Data);
	}

	/// <summary>Runs the commands in order; a refused command fails the test. Returns the last output.</summary>
	protected string Run(params string[] commands)
	{
		string output = string.Empty;
		foreach (string c in commands)
		{
			output = m_Player.Command(c);
			Assert.False(output.StartsWith("refused") || output.StartsWith("usage") || output.StartsWith("unknown"), c + ": " + output);
		}
		return output;
	}

	/// <summary>Start, then the title's touch: the main page is open.</summary>
	protected void EnterMain()
	{
		Run("wait 2", "tap RootInit/page_intro OnClick_Touch", "wait 1");
	}

	/// <summary>The player opens the app again: a new scene on that data folder, then the main page.
	/// (The code restarts by quitting: pop_alert GAME_OFF / GAME_RESTART.)</summary>
	protected void Restart(string nData)
	{
		UnityEngine.Player.Start(nData);
		EnterMain();
	}

	public void Dispose()
	{
		try { Directory.Delete(m_Data, true); } catch (IOException) { }
	}
}

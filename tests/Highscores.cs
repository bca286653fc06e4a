using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>The highscore stand-in on a free loopback port, with http_proxy pointing the game at it.</summary>
public sealed class Highscores : IDisposable
{
	readonly HighscoreServer server;

	public Highscores()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new HighscoreServer(port);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	public string scores(int level)
	{
		var list = new WWW("http://highscores.example/display.php?&level=" + level);
		while (!list.isDone) System.Threading.Thread.Sleep(5);
		return list.text;
	}

	/// <summary>Stops the server; http_proxy still points at its port, where nothing answers now.</summary>
	public void Dispose() { server.Stop(); }
}

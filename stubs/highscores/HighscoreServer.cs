// Stand-in for the game's highscore server: answers post.php and display.php on a loopback port, entries kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public class HighscoreServer
{
	readonly HttpListener listener = new HttpListener();
	readonly List<(int level, string name, string score)> entries = new List<(int, string, string)>();

	/// <summary>Listens on the port; requests reach it through http_proxy, whatever host they name.</summary>
	public HighscoreServer(int port)
	{
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		new Thread(serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	void serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			var query = context.Request.QueryString;
			int.TryParse(query["level"], out int level);
			string answer = "";
			lock (entries)
			{
				if (context.Request.Url.AbsolutePath.EndsWith("/post.php"))
					entries.Add((level, query["name"], query["score"]));
				else
					// The level's best three, fastest first: a "name<TAB>time<LF>" line each.
					answer = string.Concat(entries.Where(e => e.level == level).OrderBy(e => long.Parse(e.score.Replace(":", ""))).Take(3)
						.Select(e => e.name + "\t" + e.score + "\n"));
			}
			byte[] body = Encoding.UTF8.GetBytes(answer);
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
		new HighscoreServer(port);
		Console.WriteLine("Highscore server on port " + port + "; set http_proxy=http://127.0.0.1:" + port + " for the game. Enter ends it.");
		Console.ReadLine();
	}
}

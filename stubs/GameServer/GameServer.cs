// Plain stand-in of the game's HTTP server, written from the game's own requests and the way it
// reads the replies. It dispatches on the form field "page" and keeps what players upload in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public static class GameServer
{
	class Player
	{
		public string ID;
		public int Order;
		public string Cloud;
		public long Best;
		public string HeroData;		// page_hero's PVP upload, "$equip×6$hero×6$STATE...$missions"
		public string Auto = "0";
		public long Point = 100;	// the PVP start point
		public long Win;
		public long Lose;
		public long RewardRank;		// last season's rank while its reward is unclaimed
		public long RewardTotal;
	}

	class CloudSave
	{
		public string Data;
		public long Ver;
	}

	const long DAY = 86400000L;
	const long WEEK = 7 * DAY;
	const long FIRST_MONDAY = 4 * DAY;	// 1970-01-05: PVP seasons run a week, Monday to Monday (UTC)
	const long FINISH_WAIT = 600000L;	// the season's last 10 minutes work out its result (pop_pvp)
	const long POINT_STEP = 10;

	static readonly object m_Lock = new object();
	static HttpListener m_Listener;
	static Thread m_Thread;
	static Random m_Random;
	static Dictionary<string, Player> m_Players;
	static Dictionary<string, CloudSave> m_Moves;		// move saves by cloud id, waiting to be loaded
	static Dictionary<string, string> m_Backups;		// background backups by cloud id/ranking id/day
	static long m_ListVersion;
	static long m_Season;

	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]));
		Console.Error.WriteLine("GameServer on http://127.0.0.1:" + args[0] + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Starts listening on 127.0.0.1:port with empty storage.</summary>
	public static void Start(int port)
	{
		m_Random = new Random();
		m_Players = new Dictionary<string, Player>();
		m_Moves = new Dictionary<string, CloudSave>();
		m_Backups = new Dictionary<string, string>();
		m_ListVersion = 0;
		m_Season = Season(Now());

		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		m_Listener = listener;
		m_Thread = new Thread(() => Loop(listener));
		m_Thread.IsBackground = true;
		m_Thread.Start();
	}

	public static void Stop()
	{
		if (m_Listener == null) return;
		m_Listener.Close();
		m_Thread.Join();
		m_Listener = null;
	}

	static void Loop(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			catch (InvalidOperationException) { return; }

			try { Answer(context); }
			catch (Exception e) { Console.Error.WriteLine("GameServer: " + e); }
		}
	}

	static void Answer(HttpListenerContext context)
	{
		int status = 404;
		string reply = "not found";		// GET /banner.png too: no banner is published
		if (context.Request.HttpMethod == "POST")
		{
			Dictionary<string, string> form = ReadForm(context.Request);
			lock (m_Lock) { reply = Page(form); }
			status = 200;
			if (reply == null) { status = 404; reply = "unknown page"; }
		}
		byte[] body = Encoding.UTF8.GetBytes(reply);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	/// <summary>Reads an application/x-www-form-urlencoded or multipart/form-data body.</summary>
	static Dictionary<string, string> ReadForm(HttpListenerRequest request)
	{
		string body;
		using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) { body = reader.ReadToEnd(); }

		Dictionary<string, string> form = new Dictionary<string, string>();
		string type = request.ContentType ?? string.Empty;
		Match boundary = Regex.Match(type, "boundary=\"?([^\";]+)\"?");
		if (type.StartsWith("multipart/form-data") && boundary.Success)
		{
			foreach (string part in body.Split("--" + boundary.Groups[1].Value))
			{
				int head = part.IndexOf("\r\n\r\n");
				Match name = Regex.Match(part, "\\bname=\"?([^\";\r\n]*)");
				if (head < 0 || !name.Success || name.Index > head) continue;
				string value = part.Substring(head + 4);
				if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
				form[name.Groups[1].Value] = value;
			}
		}
		else
		{
			foreach (string pair in body.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0) form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
		}
		return form;
	}

	static string Page(Dictionary<string, string> f)
	{
		string page = Get(f, "page");
		long now = Now();
		NextSeason(now);

		switch (page)
		{
		// MyCheckTime
		case "sc_check_server":		return "OK";
		case "sc_servertime":		return now + "$" + (now - now % DAY);

		// reports that are only kept in the log
		case "sc_userdata":
		case "sc_unity_log":
		case "sc_logIAP":
		case "sc_cheat_userdata":
			Console.Error.WriteLine("GameServer " + page + ": " + string.Join(", ", f.Where(kv => kv.Key != "page").Select(kv => kv.Key + "=" + kv.Value)));
			return "OK";

		// MyIAP: the receipt is never confirmed here, so the purchase check stays in force
		case "sc_inappcheck_Android":	return "{\"error\":\"the purchase could not be verified\"}";

		// MyCloud
		case "sc_data_movesave":	return MoveSave(f);
		case "sc_data_moveload":	return MoveLoad(f);
		case "sc_backup_data":
			m_Backups[Get(f, "cloudID") + "/" + Get(f, "rankID") + "/" + Get(f, "day")] = Get(f, "data");
			return "OK";

		// stage ranking
		case "sc_ranking_makeid":	return MakeID(f);
		case "sc_check_block":		return "OK";
		case "sc_ranking_send_ver2":	return StageRanking(f);

		// gifts: none are handed out
		case "sc_gift_client_info4":	return Get(f, "ver") == "-100" ? "c_0" : "empty";
		case "sc_gift_client_get2":	return "fail$";
		case "sc_gift_client_get_all2":	return "ALREADY_GET";

		// PVP
		case "sc_robin_pvp_check_version":
			return (Join(Get(f, "id")).RewardRank > 0 ? "RESET_REWARD$" : "OK$") + (FIRST_MONDAY + (m_Season + 1) * WEEK);
		case "sc_robin_pvp_check_reward":	return CheckReward(f);
		case "sc_robin_pvp_getheroinfo":
		{
			Player p = Join(Get(f, "id"));
			p.HeroData = Get(f, "data");
			p.Auto = Get(f, "auto");
			return "OK";
		}
		case "sc_robin_pvp_sendheroinfo":	return Opponent(f);
		case "sc_robin_pvp_ranking":
		{
			List<Player> list = Members().OrderByDescending(p => p.Point).ThenBy(p => p.Order).ToList();
			return list.Count + string.Concat(list.Select(p => "#" + p.ID + "+" + p.Point + "+" + p.Win + "+" + p.Lose));
		}
		case "sc_robin_pvp_refreshpoint":	return RefreshPoint(f, now);
		}
		return null;
	}

	// A move save waits for its load; until then another save of the same cloud id is refused.
	static string MoveSave(Dictionary<string, string> f)
	{
		string cloud = Get(f, "cloudID");
		if (m_Moves.ContainsKey(cloud)) return "ALREADY";
		CloudSave save = new CloudSave();
		save.Data = Get(f, "data");
		save.Ver = Long(f, "ver");
		m_Moves[cloud] = save;
		return "OK";
	}

	static string MoveLoad(Dictionary<string, string> f)
	{
		string cloud = Get(f, "cloudID");
		CloudSave save;
		if (!m_Moves.TryGetValue(cloud, out save)) return "NODATA";
		if (Long(f, "ver") < save.Ver) return "LOW";
		m_Moves.Remove(cloud);
		return save.Data;
	}

	static string MakeID(Dictionary<string, string> f)
	{
		string id = Get(f, "rankid");
		if (id.Length == 0 || m_Players.ContainsKey(id)) return "EXIST";
		Player p = Join(id);
		p.Cloud = Get(f, "cloudid");
		p.Best = Long(f, "stage");
		return "SUCCESS";
	}

	// "ver$total$my$id+best#id+best#..." (top 100 by best stage), or "OK$my$total" when the
	// player's list version is still current.
	static string StageRanking(Dictionary<string, string> f)
	{
		Player me = Join(Get(f, "id"));
		long best = Long(f, "best");
		if (me.Best != best) { me.Best = best; m_ListVersion++; }

		List<Player> list = m_Players.Values.OrderByDescending(p => p.Best).ThenBy(p => p.Order).ToList();
		int my = list.IndexOf(me) + 1;
		if (Get(f, "version") == m_ListVersion.ToString()) return "OK$" + my + "$" + list.Count;
		return m_ListVersion + "$" + list.Count + "$" + my + "$" + string.Join("#", list.Take(100).Select(p => p.ID + "+" + p.Best));
	}

	// The opponent record: "id$auto$point$rank$win$lose" followed by the opponent's uploaded hero
	// data. The same opponent is kept when the game names one; otherwise ("_New_") another player
	// with uploaded hero data is drawn.
	static string Opponent(Dictionary<string, string> f)
	{
		Player me = Join(Get(f, "id"));
		Player other;
		if (!m_Players.TryGetValue(Get(f, "otherID"), out other) || other == me || other.HeroData == null)
		{
			List<Player> others = m_Players.Values.Where(p => p != me && p.HeroData != null).ToList();
			if (others.Count == 0) return "STOP$no opponent yet";
			other = others[m_Random.Next(others.Count)];
		}
		return other.ID + "$" + other.Auto + "$" + other.Point + "$" + Rank(other) + "$" + other.Win + "$" + other.Lose + other.HeroData;
	}

	// "OK$win$lose$point$rank$total$season"; a won or lost game is counted first ("WAIT$" while the
	// season's result is worked out).
	static string RefreshPoint(Dictionary<string, string> f, long now)
	{
		bool win = Get(f, "win") == "OK";
		bool lose = Get(f, "lose") == "OK";
		if ((win || lose) && now >= FIRST_MONDAY + (m_Season + 1) * WEEK - FINISH_WAIT) return "WAIT$";

		Player p = Join(Get(f, "id"));
		if (win) { p.Win++; p.Point += POINT_STEP; }
		if (lose) { p.Lose++; p.Point = Math.Max(100, p.Point - POINT_STEP); }
		return "OK$" + p.Win + "$" + p.Lose + "$" + p.Point + "$" + Rank(p) + "$" + Members().Count + "$" + m_Season;
	}

	// mode CHECK: "REWARD$rank$total" for an unclaimed season reward; mode FINISH marks it claimed.
	static string CheckReward(Dictionary<string, string> f)
	{
		Player p = Join(Get(f, "id"));
		if (Get(f, "mode") == "CHECK" && p.RewardRank > 0) return "REWARD$" + p.RewardRank + "$" + p.RewardTotal;
		p.RewardRank = 0;
		return "REWARD_FINISH$";
	}

	// When a new week begins, each player who fought keeps last season's rank for the reward and
	// all PVP records start again from the start point.
	static void NextSeason(long now)
	{
		long season = Season(now);
		if (season == m_Season) return;

		List<Player> members = Members();
		foreach (Player p in members)
		{
			if (p.Win + p.Lose > 0) { p.RewardRank = Rank(p); p.RewardTotal = members.Count; }
		}
		foreach (Player p in members) { p.Point = 100; p.Win = 0; p.Lose = 0; }
		m_Season = season;
	}

	// PVP players: those who uploaded hero data or fought this season.
	static List<Player> Members()
	{
		return m_Players.Values.Where(p => p.HeroData != null || p.Win + p.Lose > 0).ToList();
	}

	static long Rank(Player me)
	{
		return 1 + Members().Count(p => p.Point > me.Point);
	}

	static Player Join(string id)
	{
		Player p;
		if (!m_Players.TryGetValue(id, out p))
		{
			p = new Player();
			p.ID = id;
			p.Order = m_Players.Count;
			m_Players[id] = p;
			m_ListVersion++;
		}
		return p;
	}

	static long Season(long now) { return (now - FIRST_MONDAY) / WEEK; }

	static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

	static string Get(Dictionary<string, string> f, string key)
	{
		string value;
		return f.TryGetValue(key, out value) ? value : string.Empty;
	}

	static long Long(Dictionary<string, string> f, string key)
	{
		long value;
		long.TryParse(Get(f, key), out value);
		return value;
	}
}

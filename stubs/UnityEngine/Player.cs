// Stand-in for the Unity engine (UnityEngine), written from this project's calls: the player host.
// It builds the scene's top-level objects and the battle's scene data (Unity would load them from
// the scene file), wakes them, sends OnApplicationPause(false) and runs the player loop on commands:
//   wait SECONDS | tap PATH METHOD [ARG] | key NAME | show [PATH] | quit
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class Player
	{
		// The scene's top-level objects besides RootInit, each named after its class: their Awake
		// or updates do real work and no code creates them (the ad SDK routes its callbacks to the
		// name "MyTnk_Handler"). MyLicense stands before RootInit, since RootInit.Awake asks the
		// device, which answers it at once; MyIgaworks after it, since its Awake finds RootInit's
		// popups.
		static readonly string[] SCENE_BEFORE = { "MyLicense", "MySecurity", "MyUnityADS", "MyGameCenter", "MyTnk_Handler", "MyTnk" };
		static readonly string[] SCENE_AFTER = { "MyIgaworks", "MyCloud" };
		// Scene objects below RootInit that no code finds or creates, reached only by the scene's
		// buttons: the main page's icons and the popups whose buttons call them directly.
		static readonly string[] SCENE_IN_ROOT = { "page_main/UI_Icon_Bonus", "page_main/UI_Icon_Event", "page_main/UI_Icon_Armor", "page_main/UI_Icon_WeaponGatcha", "page_hero/pop_hero_shop", "page_hero/pop_mission", "pop_setting" };
		// The same, waiting hidden from the start as in the scene.
		static readonly string[] SCENE_HIDDEN = { "pop_armor_list", "pop_gift", "pop_event_hero" };
		// RootInit's popups and pages that wait hidden until the code opens them (the code shows
		// the first page itself); the pop_*/page_* objects below them and below the pages too.
		static readonly string[] SCENE_ROOT_POPUPS = { "pop_setting", "page_shop", "pop_ranking_list", "pop_coupon" };
		// Popups opened only by a scene button standing elsewhere, which calls the popup's own
		// method ("path below RootInit:method"): a tap reaches that method while the popup is
		// hidden, as the button does; its other methods only once it is shown.
		static readonly string[] SCENE_BUTTON_OPENS = { "pop_armor_list:Open", "pop_gift:Open", "pop_event_hero:Open", "pop_setting:Open", "pop_ranking_list:Open",
			"page_main/pop_mission_list:OnClick_Open", "page_shop:OpenRuby", "page_shop:OpenGold", "page_shop:OpenDiamond",
			"page_hero/pop_hero_shop:Open", "page_hero/pop_hero_weapon:Open", "page_hero/pop_mission:Open" };
		// Panels named like popups that stand shown inside their tab or page and show and hide with
		// it: no code opens them, and the package panels refresh their buttons every FixedUpdate.
		static readonly string[] SCENE_SHOWN_PANELS = { "page_shop/ruby/pop_ruby_package", "page_shop/gold/pop_gold_package",
			"page_main/page_upgrade_ring/pop/page_make_ring/pop_ring_percent" };
		// A shown panel's handler that only its own scene button calls ("path:method", the button
		// below it): refused while the code hides that button (the VIP claim, until bought and daily).
		static readonly string[] SCENE_PANEL_BUTTONS = { "page_shop/gold/pop_gold_package:OnClick_Reward", "button_after/button",
			"page_shop/ruby/pop_ruby_package:OnClick_Reward", "button_after/button" };
		// The battle pages' scene data, set on the templates their Init copies into pools. Tags the
		// crash handlers read (MonsterCrash, HeroCrash, HeroTeamCrash, HeroArrowSkillCrash): each
		// shot's own, a monster's, and "head" on its head box (a headshot).
		static readonly string[] SCENE_TAGS = {
			"page_stage/HeroArrow", "arrow", "page_stage/HeroTeamArrow", "team_arrow", "page_stage/MonsterArrow", "monster_arrow",
			"page_stage/Monster", "monster", "page_stage/Monster/head", "head", "page_pvp/HeroArrow", "arrow", "page_pvp/HeroArrow_other", "arrow",
			"page_pvp/HeroTeamArrow", "team_arrow", "page_pvp/HeroTeamArrow_other", "team_arrow" };
		// The archers stand where HeroSpine returns them after a knock-back (x -503, the other
		// +503), on the line every unit walks (y -188: Monster.Create, HeroTeamSpine.Create).
		static readonly string[] SCENE_ARCHERS = { "page_stage/HeroSpine", "page_pvp/HeroSpine", "page_pvp/HeroSpine_other" };
		// Each arrow template and the archer whose bow (its rotating bone, HeroSpine.m_HeroRotateSpine)
		// it leaves from: HeroArrow/HeroArrowSkill.m_BowPosition.
		static readonly string[] SCENE_BOWS = {
			"page_stage/HeroArrow", "page_stage/HeroSpine", "page_stage/HeroArrowSkill", "page_stage/HeroSpine",
			"page_pvp/HeroArrow", "page_pvp/HeroSpine", "page_pvp/HeroArrowSkill", "page_pvp/HeroSpine",
			"page_pvp/HeroArrow_other", "page_pvp/HeroSpine_other", "page_pvp/HeroArrowSkill_other", "page_pvp/HeroSpine_other" };

		public static Player Start(string dataDir)
		{
			Environment.SetEnvironmentVariable("PLAYER_DATA", dataDir);
			Directory.CreateDirectory(Application.persistentDataPath);
			Scene.Reset();
			AndroidJavaObject.s_TestPaid = false;

			Assembly game = typeof(Player).Assembly;
			foreach (string n in SCENE_BEFORE) new GameObject(n).AddComponent(game.GetType(n));
			GameObject root = new GameObject("RootInit");
			for (int i = 0; i < SCENE_TAGS.Length; i += 2) root.transform.Find(SCENE_TAGS[i]).gameObject.tag = SCENE_TAGS[i + 1];
			foreach (string p in SCENE_ARCHERS) root.transform.Find(p).localPosition = new Vector3(p.EndsWith("_other") ? 503 : -503, -188, 0);
			for (int i = 0; i < SCENE_BOWS.Length; i += 2)
			{
				string p = SCENE_BOWS[i];
				Component arrow = root.transform.Find(p).gameObject.AddComponent(game.GetType(p.Substring(p.LastIndexOf('/') + 1).Replace("_other", "")));
				FieldInfo f = arrow.GetType().GetField("m_BowPosition");
				Scene.DestroyNow(((Transform)f.GetValue(arrow)).gameObject);
				f.SetValue(arrow, root.transform.Find(SCENE_BOWS[i + 1] + "/m_HeroRotateSpine"));
			}
			root.AddComponent(game.GetType("RootSprite"));
			root.AddComponent(game.GetType("RootInit"));
			foreach (string n in SCENE_AFTER) new GameObject(n).AddComponent(game.GetType(n));
			foreach (string p in SCENE_IN_ROOT) root.transform.Find(p).gameObject.AddComponent(game.GetType(p.Substring(p.LastIndexOf('/') + 1)));
			foreach (string n in SCENE_HIDDEN) { GameObject go = root.transform.Find(n).gameObject; go.SetActive(false); go.AddComponent(game.GetType(n)); }
			// The scene's one cheat popup, hidden until opened: MyCheckTime finds it by name, and
			// MySecurity, pop_ranking_list and pop_loading hold it in m_UIPOPCheat.
			GameObject cheat = root.transform.Find("pop_alert_cheat").gameObject;
			cheat.SetActive(false);
			foreach (GameObject go in Scene.AllObjects(true))
				foreach (Component c in go.m_Components)
				{
					FieldInfo f = c.GetType().GetField("m_UIPOPCheat");
					if (f == null || f.FieldType != typeof(GameObject)) continue;
					Object.Destroy((GameObject)f.GetValue(c));
					f.SetValue(c, cheat);
				}
			// The popups and sub-pages wait hidden until the code opens them (shown, the battle's
			// result popups would restart the stage and its level-up popup stop the battle).
			foreach (Transform t in root.transform.m_Children.ToArray())
			{
				bool popup = Array.IndexOf(SCENE_ROOT_POPUPS, t.name) >= 0;
				if (!popup && !t.name.StartsWith("page_")) continue;
				foreach (GameObject go in Scene.Subtree(t.gameObject, true))
					if (go != t.gameObject && (go.name.StartsWith("pop_") || go.name.StartsWith("page_"))
						&& Array.IndexOf(SCENE_SHOWN_PANELS, Scene.PathOf(go).Substring("RootInit/".Length)) < 0) go.SetActive(false);
				if (popup) t.gameObject.SetActive(false);
			}

			foreach (GameObject go in Scene.AllObjects(false))
				Scene.Send(go, "OnApplicationPause", false);
			return new Player();
		}

		public bool quit { get { return Application.s_Quit; } }

		public string Command(string line)
		{
			// A path with spaces ("Scroll View") is written in quotes.
			MatchCollection m = Regex.Matches(line, "\"[^\"]*\"|\\S+");
			string[] w = new string[m.Count];
			for (int i = 0; i < w.Length; i++) w[i] = m[i].Value.Trim('"');
			if (w.Length == 0 || w[0].StartsWith("#")) return string.Empty;
			switch (w[0])
			{
				case "wait":
					{
						double s;
						if (w.Length < 2 || !double.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s))
							return "usage: wait SECONDS";
						Frames((int)Math.Round(s * 60));
						return string.Empty;
					}
				case "tap":
					{
						if (w.Length < 3) return "usage: tap PATH METHOD [ARG]";
						GameObject go = Resolve(w[1]);
						if (go == null) return "refused: no object " + w[1];
						if (!go.activeInHierarchy && !ButtonOpens(go, w[2]))
							return "refused: " + w[1] + " is not active";
						int b = Array.IndexOf(SCENE_PANEL_BUTTONS, Scene.PathOf(go).Replace("RootInit/", "") + ":" + w[2]);
						if (b >= 0 && !go.transform.Find(SCENE_PANEL_BUTTONS[b + 1]).gameObject.activeInHierarchy)
							return "refused: " + w[1] + "/" + SCENE_PANEL_BUTTONS[b + 1] + " is not active";
						string arg = w.Length > 3 ? line.Substring(m[3].Index).Trim() : null;
						if (!Scene.HasMethod(go, w[2])) return "refused: " + w[1] + " has no " + w[2];
						// The touch lands just before a frame that runs a fixed step, so that frame
						// shows what the handler changed on either kind of update.
						while (!quit && !Scene.FrameHasFixed(1)) Scene.Frame();
						Scene.Send(go, w[2], arg);
						Frames(1);
						return string.Empty;
					}
				case "key":
					{
						KeyCode k;
						if (w.Length < 2 || !Enum.TryParse(w[1], out k)) return "refused: unknown key " + (w.Length > 1 ? w[1] : "");
						Input.s_Down.Add(k);
						Frames(1);
						Input.s_Down.Remove(k);
						Input.s_Up.Add(k);
						Frames(1);
						Input.s_Up.Remove(k);
						return string.Empty;
					}
				case "show":
					{
						StringBuilder sb = new StringBuilder();
						if (w.Length > 1)
						{
							GameObject go = Resolve(w[1]);
							if (go == null) return "refused: no object " + w[1];
							if (!go.activeInHierarchy) return "refused: " + w[1] + " is not active";
							Show(go, 0, sb);
						}
						else foreach (GameObject r in Scene.Roots.ToArray()) if (r.m_Active) Show(r, 0, sb);
						return sb.ToString().TrimEnd('\n');
					}
				case "quit":
					Application.s_Quit = true;
					return string.Empty;
			}
			return "unknown command: " + w[0];
		}

		void Frames(int n)
		{
			for (int i = 0; i < n && !quit; i++) Scene.Frame();
		}

		// A hidden popup whose scene button, standing on the shown screen, calls this method of it.
		static bool ButtonOpens(GameObject go, string method)
		{
			string path = Scene.PathOf(go);
			return path.StartsWith("RootInit/") && go.transform.parent.gameObject.activeInHierarchy
				&& Array.IndexOf(SCENE_BUTTON_OPENS, path.Substring("RootInit/".Length) + ":" + method) >= 0;
		}

		// An existing object by path from a scene root ("RootInit/page_intro"); nothing is made.
		// "name#N" is the Nth child (from 0) of that name, as list rows are all "row(Clone)".
		static GameObject Resolve(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			GameObject found = null;
			foreach (GameObject r in Scene.Roots)
				if (r.name == parts[0] && !r.m_Destroyed && (found == null || (!found.m_Active && r.m_Active))) found = r;
			for (int i = 1; i < parts.Length && found != null; i++)
			{
				string[] n = parts[i].Split('#');
				int nth = 0;
				if (n.Length > 1 && !int.TryParse(n[1], out nth)) return null;
				Transform parent = found.transform;
				found = null;
				foreach (Transform c in parent.m_Children)
					if (c.name == n[0] && !c.m_Destroyed && nth-- == 0) { found = c.gameObject; break; }
			}
			return found;
		}

		static void Show(GameObject go, int depth, StringBuilder sb)
		{
			sb.Append(' ', depth * 2).Append(go.name);
			foreach (Component c in go.m_Components)
			{
				if (c.m_Destroyed) continue;
				if (Is(c.GetType(), "UILabel")) sb.Append(" \"").Append(Prop(c, "text")).Append('"');
				else if (Is(c.GetType(), "UISprite")) sb.Append(" [").Append(Prop(c, "spriteName")).Append(']');
			}
			sb.Append('\n');
			foreach (Transform t in go.transform.m_Children)
				if (t.m_GameObject.m_Active && !t.m_Destroyed) Show(t.m_GameObject, depth + 1, sb);
		}
		static bool Is(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}
		static string Prop(object o, string name)
		{
			PropertyInfo p = o.GetType().GetProperty(name);
			if (p != null) return Convert.ToString(p.GetValue(o));
			FieldInfo f = o.GetType().GetField(name);
			return f == null ? string.Empty : Convert.ToString(f.GetValue(o));
		}

		public static void Main(string[] args)
		{
			string data = Environment.GetEnvironmentVariable("PLAYER_DATA");
			Player p = Start(string.IsNullOrEmpty(data) ? "player-data" : data);
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			string line;
			while (!p.quit && (line = input.ReadLine()) != null)
			{
				string output = p.Command(line);
				if (output.Length > 0) Console.WriteLine(output);
			}
		}
	}
}

using System.IO;
using UnityEngine;
using Xunit;

public class DungeonAndPvpTests : GameTest
{
	static GameObject Stage { get { return GameObject.Find("RootInit/page_stage"); } }

	// Popups the scene holds hidden until the code opens them (the absent scene makes them active).
	static void SceneHidden()
	{
		foreach (string p in new[] { "pop_stage_select", "pop_stage_clear", "pop_stage_fail", "pop_heromode_first", "pop_level_up", "pop_infinite_dungeon/pop_infinite_result" })
			Stage.transform.Find(p).gameObject.SetActive(false);
	}

	// What Unity's physics would report: each flying arrow, the archer's and the allies', hits the
	// front monster.
	static void HitMonsters()
	{
		foreach (Component a in Arrows())
		{
			Monster front = null;
			foreach (Monster m in Stage.GetComponentsInChildren<Monster>())
				if (m.IsLive && (front == null || m.transform.localPosition.x < front.transform.localPosition.x)) front = m;
			if (front == null) return;
			a.gameObject.tag = a is HeroArrow ? "arrow" : "team_arrow";
			front.transform.Find("body").gameObject.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
		}
	}
	static System.Collections.Generic.IEnumerable<Component> Arrows()
	{
		foreach (HeroArrow a in Stage.GetComponentsInChildren<HeroArrow>()) yield return a;
		foreach (HeroTeamArrow a in Stage.GetComponentsInChildren<HeroTeamArrow>()) yield return a;
	}

	// What Unity's physics would report: each monster arrow in flight hits the front ally.
	static void HitAllies()
	{
		foreach (MonsterArrow a in Stage.GetComponentsInChildren<MonsterArrow>())
		{
			HeroTeamSpine front = null;
			foreach (HeroTeamSpine h in Stage.GetComponentsInChildren<HeroTeamSpine>())
				if (h.IsLive && (front == null || h.transform.localPosition.x > front.transform.localPosition.x)) front = h;
			if (front == null) return;
			a.gameObject.tag = "monster_arrow";
			front.transform.Find("HeroTeamCrash").gameObject.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
		}
	}

	static string Info()
	{
		string r = "\n mon:";
		foreach (Monster m in Stage.GetComponentsInChildren<Monster>()) if (m.IsLive) r += " " + (int)m.transform.localPosition.x;
		r += "\n team:";
		foreach (HeroTeamSpine h in Stage.GetComponentsInChildren<HeroTeamSpine>()) r += " " + (int)h.transform.localPosition.x + (h.gameObject.activeSelf ? "" : "(off)");
		r += "\n arrows " + Stage.GetComponentsInChildren<HeroArrow>().Length + " teamarrows " + Stage.GetComponentsInChildren<HeroTeamArrow>().Length;
		return r;
	}

	void Dump(string name, string text) { File.AppendAllText("/tmp/j6/" + name + ".txt", text + "\n=====\n"); }

	[Fact]
	public void ScratchMission()
	{
		File.Delete("/tmp/j6/m.txt");
		EnterMain();
		SceneHidden();
		DEF.HeroBestHeroMode = 200;
		DEF.gHeroOpen = 24;
		for (int h = 0; h < 24; h++) DEF_Balancing_Hero.getHero(h).LEVEL = 50;
		DEF.gModeMissionDungeonStarting = new int[] { 1, 5, 10, 16, 17, 19 };
		Run("tap RootInit/page_main OnClick_OpenDungeon", "wait 1", "tap RootInit/page_hero OnClick_SelectMode", "wait 2");
		Run("tap RootInit/page_hero/pop_select_mode OnClick_Mode3_MissionDungeon", "wait 1");
		Dump("m", "ticket " + DEF.gMissionDungeonTicket + m_Player.Command("show RootInit/page_stage/pop_mission_dungeon/pop/ticket"));
		Run("tap RootInit/page_stage/pop_mission_dungeon OnClick_Start", "wait 3");
		Dump("m", "ticket " + DEF.gMissionDungeonTicket + " cash " + DEF.Cash);
		for (int i = 0; i < 240; i++)
		{
			Run("wait 0.5");
			HitMonsters();
			for (int k = 0; k < 6; k++) m_Player.Command("tap \"RootInit/page_stage/pop_stage_hero/list_hero/Grid/icon_hero_stage(Clone)#" + k + "\" OnClick");
			if (i % 10 == 0) Dump("m", i + " " + m_Player.Command("show RootInit/page_stage/pop_stage_hero/energy") + m_Player.Command("show RootInit/page_stage/UI_Up/time") + " castle " + m_Player.Command("show RootInit/page_stage/monster_castle_left/gage") + " rem " + page_stage.REMOVE_COUNT + " cr " + page_stage.CREATE_COUNT + " pause " + page_stage.PAUSE + " hp " + DEF_Balancing.HERO_HP + Info());
			if (!m_Player.Command("show RootInit/page_stage/pop_stage_clear").StartsWith("refused")) break;
			if (!m_Player.Command("show RootInit/page_stage/pop_stage_fail").StartsWith("refused")) break;
		}
		Dump("m", m_Player.Command("show RootInit/page_stage/pop_stage_clear") + "\nlevel " + DEF.gMissionDungeonLevel);
		Run("tap RootInit/page_stage/pop_stage_clear OnClick_OpenMissionReward", "wait 1.5");
		Dump("m", m_Player.Command("show RootInit/page_stage/pop_stage_clear") + "\ncash " + DEF.Cash);
	}

	[Fact]
	public void ScratchInfinite()
	{
		File.Delete("/tmp/j6/i.txt");
		EnterMain();
		SceneHidden();
		DEF.HeroBestHeroMode = 100;
		DEF.gHeroOpen = 2;
		Run("tap RootInit/page_main OnClick_OpenDungeon", "wait 1", "tap RootInit/page_hero OnClick_SelectMode", "wait 2");
		Run("tap RootInit/page_hero/pop_select_mode OnClick_Mode2_InfinitDungeon", "wait 1");
		Dump("i", m_Player.Command("show RootInit/page_stage/pop_infinite_dungeon"));
		Run("tap RootInit/page_stage/pop_infinite_dungeon/pop_infinite_first OnClick_OK", "wait 1");
		string row = "\"RootInit/page_stage/pop_infinite_dungeon/pop_infinite_change/pop/Scroll View/Grid/scroll_item_infinite_starting(Clone)#";
		Run("tap " + row + "1\" OnClick", "tap " + row + "1\" OnClick", "tap " + row + "0\" OnClick", "tap " + row + "0\" OnClick", "wait 0.5");
		Dump("i", m_Player.Command("show RootInit/page_stage/pop_infinite_dungeon/pop_infinite_change") + "\nstart " + string.Join(",", DEF.gInfiniteStarting) + " count " + string.Join(",", DEF.gInfiniteHeroCount));
		Run("tap RootInit/page_stage/pop_infinite_dungeon/pop_infinite_change OnClick_OK", "wait 2");
		for (int i = 0; i < 240; i++)
		{
			Run("wait 0.5");
			HitMonsters();
			if (i > 60) HitAllies();
			if (i % 10 == 0) Dump("i", i + " " + m_Player.Command("show RootInit/page_stage/pop_infinite_dungeon/energy") + m_Player.Command("show RootInit/page_stage/UI_Up/stage") + " cr " + page_stage.CREATE_COUNT + Info());
			if (!m_Player.Command("show RootInit/page_stage/pop_infinite_dungeon/pop_infinite_result").StartsWith("refused")) break;
		}
		Dump("i", m_Player.Command("show RootInit/page_stage/pop_infinite_dungeon/pop_infinite_result") + "\nartifact " + DEF.ARTIFACT + " ing " + DEF.gInfiniteIngTotal);
	}
}

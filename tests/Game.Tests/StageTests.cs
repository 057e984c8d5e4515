using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	void Dump(string text) { File.AppendAllText("/tmp/j5/scratch.txt", text + "\n=====\n"); }

	GameObject Stage { get { return GameObject.Find("RootInit/page_stage"); } }

	int HitMonsters()
	{
		int hits = 0;
		foreach (Monster m in Stage.GetComponentsInChildren<Monster>())
		{
			HeroArrow[] arrows = Stage.GetComponentsInChildren<HeroArrow>();
			if (arrows.Length == 0) break;
			arrows[0].gameObject.tag = "arrow";
			m.transform.Find("body").gameObject.SendMessage("OnTriggerEnter2D", arrows[0].GetComponent<Collider2D>());
			hits++;
		}
		return hits;
	}

	string Pos<T>() where T : Component
	{
		string r = "";
		foreach (T c in Stage.GetComponentsInChildren<T>()) r += (int)c.transform.localPosition.x + ",";
		return "[" + r + "]";
	}

	[Fact]
	public void Scratch()
	{
		File.Delete("/tmp/j5/scratch.txt");
		var err = new StreamWriter("/tmp/j5/scratch-err.txt") { AutoFlush = true };
		Console.SetError(err);
		EnterMain();
		Dump("fail active self " + Stage.transform.Find("pop_stage_fail").gameObject.activeSelf + " lvl " + Stage.transform.Find("pop_level_up").gameObject.activeSelf);
		Run("tap RootInit/page_main OnClick_OpenDungeon", "wait 1", "tap RootInit/page_hero OnClick_SelectMode", "wait 2",
			"tap RootInit/page_hero/pop_select_mode OnClick_Mode1_BestStage", "wait 1",
			"tap RootInit/page_stage/pop_stage_select OnClick_Start", "wait 2",
			"tap RootInit/page_stage OnClick_Close_ModeFirstPOP");
		for (int i = 0; i < 120; i++)
		{
			Run("wait 0.5");
			int h = HitMonsters();
			string energy = m_Player.Command("show RootInit/page_stage/pop_stage_hero/energy");
			string time = m_Player.Command("show RootInit/page_stage/UI_Up/time");
			Dump(i + " hits " + h + " " + energy + " " + time + " castle " + m_Player.Command("show RootInit/page_stage/monster_castle_left/gage") + " rem " + page_stage.REMOVE_COUNT + " cr " + page_stage.CREATE_COUNT + " pause " + page_stage.PAUSE + " mon " + Stage.GetComponentsInChildren<Monster>().Length + " arr " + Stage.GetComponentsInChildren<HeroArrow>().Length + " fail " + Stage.transform.Find("pop_stage_fail").gameObject.activeSelf + " hp " + DEF_Balancing.HERO_HP + " teams " + Pos<HeroTeamSpine>() + " monsters " + Pos<Monster>() + " tarr " + Pos<HeroTeamArrow>() + " hero " + Pos<HeroSpine>() + " marr " + Pos<MonsterArrow>());
			m_Player.Command("tap \"RootInit/page_stage/pop_stage_hero/list_hero/Grid/icon_hero_stage(Clone)#0\" OnClick");
			if (!m_Player.Command("show RootInit/page_stage/pop_stage_clear").StartsWith("refused")) break;
			if (!m_Player.Command("show RootInit/page_stage/pop_stage_fail").StartsWith("refused")) break;
		}
		Dump(m_Player.Command("show RootInit/page_stage"));
	}
}

using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Schedules, missions, revenge and bounties, survival, and the battle in the BattleMode scene.
public class BattleTests
{
	const ushort MAKESCHEDULE = 8470, CANCELSCHEDULE = 8476, ATTACK = 9472, REVENGEATTACK = 9476, WANTEDATTACK = 9480,
		SURVIVALATTACK = 9492, SURVIVALRESULT = 9494;

	// Into the battle just asked for and past its start button; Strike presses the weapon button once a second.
	public const string Fight = "until [scene] BattleMode 600\nframes 60\nclick 424 416\nframes 40\n";
	public static readonly string Strike = string.Concat(Enumerable.Repeat("click 736 336\nframes 30\n", 12));
	// OK on the result popup once it has settled, back to InfoMode.
	public const string Close = "frames 30\nclick 518 341\nuntil [scene] InfoMode 300\nframes 30\n";

	// The community screen's enemies tab, the first enemy's popup (its revenge button at 330,399 66x40).
	const string Enemy = "tap CommunityButton\nframes 30\nclick 27 220\nframes 30\nclick 300 150\nframes 30\n";

	static int Count(GameRun run, ushort id) => run.Server.Received.Count(r => r == id);

	[Fact]
	public void ScheduleRunsItsPlacesAndShowsProgressAndResultAtHome()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript +
			"tap ScheduleButton\nframes 5\ntap PlaceListButton\nframes 5\ntap 2/SelectButton\nframes 3\ntap PopupCloseButton\nframes 3\ntap StartButton\nframes 3\n" +
			// the place taken off again before OK: nothing to do and no course chosen
			"tap 2/CancleButton\nframes 3\ntap LastPopupOKButton\nuntil CharacterObject_36 600\nframes 60\nclick 508 341\n" +
			"tap CourseButton\nframes 3\ntap 1/SelectButton\nframes 3\ntap Explain_OKButton\nframes 3\ntap LastPopupOKButton\nframes 30\ntap HomeButton\nuntil CharacterObject_33 600\n" +
			"tap ScheduleButton\nframes 5\ntap EventLogButton\nframes 5\ntap PopupCloseButton\nframes 3\ntap AllCancleButton\nframes 30\ntap HomeButton\nuntil CharacterObject_45 600\n" +
			"tap ScheduleButton\nframes 5\ntap AllCancleButton\nframes 3\ntap PlaceListButton\nframes 5\ntap 2/SelectButton\nframes 3\ntap PopupCloseButton\nframes 3\n" +
			// staying home to the day's end: the result panel follows the notice with no other step
			"tap StartButton\nframes 3\ntap LastPopupOKButton\nframes 30\ntap HomeButton\nuntil 62% 2000\nuntil CharacterObject_54 1000\nuntil UIBrotherDisplay_46 10\nscreen\n");
		foreach (string seen in new[] { "CharacterObject_36", "CharacterObject_33", "CharacterObject_45", "62%", "CharacterObject_54", "UIBrotherDisplay_46" })
			Assert.Contains("until: \"" + seen + "\" after", o);
		Assert.Contains("\"CharacterObject_136\"", o);	// the place's event
		Assert.Contains("[UI/Main_UI/Frame_schedule_result]", o);	// the day's result panel (events, EXP, gold, alignment gauge)
		Assert.DoesNotContain("[UI/Main_UI/Frame_schedule_proceed]", o);
		Assert.Contains("\"UIBrotherDisplay_45\"\n  GUIText (0,480 0x0) \"1\"\n  GUIText (0,480 0x0) \"0\"\n  GUIText (0,480 0x0) \"10\"\n  GUIText (0,480 0x0) \"20\"", o);	// one event, 10 EXP, 20 gold
		Assert.Equal(3, Count(run, MAKESCHEDULE));
		Assert.Equal(1, Count(run, CANCELSCHEDULE));
	}

	[Fact]
	public void MissionsArePersuadedThreatenedCheckedGivenUpWonAndTheElderHealed()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + "tap MissionButton\nframes 30\n" +
			"tap Grid_MissionList/2\nframes 3\ntap Mission_PersuadeButton\nframes 3\ntap PopUpOkButton\nuntil CharacterObject_143 600\n" +
			"tap Grid_MissionList/3\nframes 3\ntap Mission_ThreatButton\nframes 3\ntap PopUpOkButton\nuntil CharacterObject_141 600\n" +
			"tap Grid_MissionList/4\nframes 3\ntap Mission_ResultCheckButton\nframes 3\ntap PopUpOkButton\nuntil CharacterObject_145 600\n" +
			"tap Grid_MissionList/5/XButton\nframes 30\n" +
			"tap Grid_MissionList/1\nframes 3\ntap Mission_AttackButton\nframes 3\ntap PopUpOkButton\n" + Fight + Strike + "until LoginMain_17 600\n" + Close +
			// the elder came back hurt (70 HP), and a level up (the win's EXP) brings him home: heal from the attack popup
			"tap MissionButton\nframes 30\ntap Grid_MissionList/3\nframes 3\ntap Mission_AttackButton\nframes 3\ntap HealingButton\nframes 10\nclick 340 320\nframes 60\n" +
			"tap BarchangeButton\nframes 10\nuntil 1,070 600\nscreen\n");
		foreach (string seen in new[] { "CharacterObject_143", "CharacterObject_141", "CharacterObject_145", "[scene] InfoMode" })
			Assert.Contains("until: \"" + seen + "\" after", o);
		// the list's frames: won, persuaded, checked, given up; the threat failed into a battle not yet fought (3)
		Assert.Contains("UILabel Label_Mission_Count \"4/5\"", o);
		Assert.Equal(new[] { "5 giveup", "4 complete", "2 complete", "1 complete" },
			Regex.Matches(o, @"Tap (\d)\n  UISprite Complete_Failed_GiveUp \[frame_mission_(\w+)\]").Select(m => m.Groups[1] + " " + m.Groups[2]));
		Assert.Contains("UILabel UserHpTxt \"100\"", o);	// healed for 30 gold
		Assert.Contains("UILabel UserGoldTxt \"1,070\"", o);
	}

	[Fact]
	public void RevengeLogAndWantedBoardLeadToRevengeAndBountyBattles()
	{
		using var run = new GameRun();
		run.Play(LoginTests.LoginScript, "rival");
		// the next player is met by the rival's brother: an enemy (hit back from the community screen), a revenge mission
		// and a log line
		string o2 = run.Play(LoginTests.NewPlayer("Elder2", "Bro2", false) + Enemy + "click 363 419\n" + Fight + Strike + "until LoginMain_17 600\n" + Close +
			"tap MissionButton\nframes 30\ntap Main_RevengeButton\nframes 5\n" +
			"tap RevengeSlotTemplate(Clone)\nframes 3\ntap Revenge_WantedButton\nframes 3\ntap PopUpOkButton\nuntil CharacterObject_97 600\n" +
			"tap Revenge_TopRevengeLogLisgButton\nuntil Elder1[Lv 100\ntap Revenge_TopRevengeListButton\nframes 5\n" +
			"tap RevengeSlotTemplate(Clone)\nframes 3\ntap Revenge_AttackButton\n" + Fight + Strike + "until LoginMain_17 600\n" + Close, "p2");
		Assert.Contains("until: \"CharacterObject_97\" after", o2);	// the bounty posted
		Assert.Contains("until: \"[scene] InfoMode\" after", o2);
		Assert.Contains("until: \"Elder1[Lv\" after", o2);	// the log row: the rival's elder and level
		// a third player takes the bounty from the board; then 30 AP are left, too few to hit back at an enemy (40)
		string o3 = run.Play(LoginTests.NewPlayer("Elder3", "Bro3", false) + "tap MissionButton\nframes 30\ntap Main_RevengeButton\nframes 5\ntap Revenge_TopRevengeWantedButton\nframes 300\nuntil Elder1 300\nscreen\n" +
			"tap WantedListSlotTemplate(Clone)\nframes 3\ntap PerformanceButton\n" + Fight + Strike + "until LoginMain_17 600\n" + Close +
			Enemy + "click 363 419\nuntil CharacterObject_277 100\n", "p3");
		Assert.Contains("UILabel LabelGold \"110\"\n  UILabel LabelLevel \"Lv5\"\n  UILabel LabelName \"Elder1\"", o3);	// Elder2's bounty on the board
		Assert.Contains("until: \"[scene] InfoMode\" after", o3);
		Assert.Contains("until: \"CharacterObject_277\" after", o3);
		// the rival lost to Bro2 on Elder2's revenge mission: an enemy, a revenge mission against Bro2 and a third log line
		string o4 = run.Play(LoginTests.SignIn + LoginTests.Home +
			"tap CommunityButton\nframes 30\nclick 27 220\nframes 30\nuntil Elder2 300\nscreen\ntap MissionButton\nframes 30\ntap Main_RevengeButton\nframes 5\n" +
			"tap RevengeSlotTemplate(Clone)\nframes 3\ntap Revenge_TopRevengeLogLisgButton\nframes 60\nuntil Elder3[Lv 300\nscreen\n", "rival");
		Assert.Contains("\"Elder2\"", o4);
		Assert.DoesNotContain("tap: no active object", o4);
		// the rival's revenge log, newest first: the bounty taken, the revenge mission, the hit back from the enemies tab
		Assert.Equal(new[] { "Elder3[Lv5] UICommunity_18", "Elder2[Lv5] UIMessage_6", "Elder2[Lv5] UICommunity_49" },
			Regex.Matches(o4, "LabelNameLevel \"(.+)\"\n.+\n  UILabel LabelType \"(.+)\"").Select(m => m.Groups[1] + " " + m.Groups[2]));
		Assert.Equal(1, Count(run, REVENGEATTACK));	// the hit back with too few AP asks nothing
		Assert.Equal(1, Count(run, WANTEDATTACK));
	}

	[Fact]
	public void SurvivalClearsAStageThenFailsTheNext()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + "tap MissionButton\nframes 30\ntap Main_SurvivalButton\nframes 30\nuntil | Elder1 600\nscreen\n" +
			"tap StartSurvivalButton\nframes 3\ntap PopUpOkButton\n" + Fight + Strike + "until LoginMain_17 600\nscreen\n" +
			"frames 30\nclick 518 341\n" + Fight + "until LoginMain_17 1500\nscreen\n" + Close);
		Assert.Contains("[UI/Survival/Frame_suvival_success]", o);
		Assert.Contains("[UI/Survival/Frame_suvival_failure]", o);
		Assert.Contains("until: \"[scene] InfoMode\" after", o);
		Assert.Contains("UILabel Label_Survival_MyNameLevel \"Elder1 [Lv5]\"", o);	// the panel's own line and its ranking
		Assert.Contains("UILabel LabelName \"| Elder1\"", o);
		Assert.Equal(2, Count(run, SURVIVALATTACK));
		Assert.Equal(2, Count(run, SURVIVALRESULT));
	}

	[Fact]
	public void LostBattleShowsTheFailPopupAndTheElderIsHealedForGoldOnly()
	{
		using var run = new GameRun();
		const string Buy = "frames 3\nclick 324 442\nframes 40\nclick 435 341\nuntil CharacterObject_225 600\nframes 40\nclick 509 341\nframes 60\n";
		const string Heal = "tap Grid_MissionList/5\nframes 3\ntap Mission_AttackButton\nframes 3\ntap HealingButton\nframes 10\nclick 340 320\n";
		string o = run.Play(LoginTests.LoginScript + "tap MissionButton\nframes 30\ntap Grid_MissionList/1\nframes 3\ntap Mission_AttackButton\nframes 3\ntap PopUpOkButton\n" +
			Fight + "screen\nuntil Map_9 1500\nscreen\n" + Close +
			// the elder is back at 0 HP; a backpack and a cap leave 80 gold, short of the heal's 100; a persuasion pays 20
			"tap HomeButton\nframes 30\ntap MarketButton\nframes 30\nclick 26 108\nframes 5\nclick 157 100\nframes 5\nclick 324 164\n" + Buy + "click 120 164\n" + Buy +
			"tap HomeButton\nframes 30\ntap MissionButton\nframes 30\n" + Heal + "until CharacterObject_164 100\nframes 20\nclick 508 341\nframes 20\n" +
			"tap Grid_MissionList/2\nframes 3\ntap Mission_PersuadeButton\nframes 3\ntap PopUpOkButton\nuntil CharacterObject_143 600\nframes 40\nclick 508 341\nframes 20\n" + Heal + "frames 30\n" +
			"tap BarchangeButton\nframes 10\nscreen\n");
		foreach (string drawn in new[] { "BT_Weapon_Off", "BT_Guard_Off", "BT_Kick_Off", "BT_Punch_Off", "HPBar_User", "HPBar_COM", "\"130/130\"", "\"0/100\"" })
			Assert.Contains(drawn, o);
		Assert.Contains("until: \"[scene] InfoMode\" after", o);
		Assert.Contains("until: \"CharacterObject_164\" after", o);	// not enough gold
		Assert.True(Count(run, ATTACK) > 5);	// the mob's hits on the elder
		Assert.Contains("UILabel UserHpTxt \"100\"", o);	// healed, its 100 gold paid
		Assert.Contains("UILabel UserGoldTxt \"0\"", o);
	}
}

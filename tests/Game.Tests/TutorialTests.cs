using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The tutorial from its first step to its end and the mission screen's naram shortcut when short of naram.
public class TutorialTests
{
	const ushort GUIDECOMPLETE = 8908, TUTORIALNEW = 8544, UPDATEMISSION = 8758, PREPARECASH = 8916;

	[Fact]
	public void TutorialRunsFromItsFirstStepToItsEndAndFreesTheTopMenu()
	{
		using var run = new GameRun();
		run.Server.FirstTutorialStep = 0;	// each guide mission's clear moves the step on: 1 an AP potion, 2 the won tutorial battle, 3 and 8 their talks,
		// 4 the armour on, 5 the costume over it, 6 a schedule, 7 back home; step 8's mission Naram shortcut moves it to 9
		string o = run.Play(LoginTests.SignIn + LoginTests.PickWorld + LoginTests.NewBrother("Elder1", "Bro1") + "until [scene] InfoMode 600\nframes 60\n"
			+ "tap InformationButton\nframes 40\nclick 659 100\nframes 10\nclick 490 164\nframes 3\nclick 569 442\nuntil CharacterObject_186 600\nframes 40\nclick 509 341\n"
			+ "frames 60\ntap btnNext\nframes 30\ntap btnNext\nframes 30\ntap MarketButton\nframes 3\n"
			+ "tap MissionButton\nframes 30\ntap Mission_PersuadeButton\nframes 3\ntap Mission_AttackButton\nframes 3\ntap Main_SurvivalButton\nframes 3\n"
			+ "tap PopUpOkButton\nuntil [scene] LoadBattleObject 600\nframes 60\nclick 424 416\nframes 40\n"
			+ string.Concat(Enumerable.Repeat("click 736 336\nframes 30\n", 12)) + "until LoginMain_17 600\nframes 30\nclick 518 341\nuntil [scene] InfoMode 300\n"
			+ "until Tutorial step 3. 300\nframes 60\ntap btnNext\nuntil Tutorial step 4. 300\nframes 60\ntap btnNext\nframes 30\n"
			+ "tap InformationButton\nframes 40\nclick 479 442\nuntil Tutorial step 5. 300\nframes 60\ntap btnNext\nframes 30\n"
			+ "click 569 442\nframes 10\nclick 340 320\nuntil Tutorial step 6. 300\nframes 60\ntap btnNext\nframes 30\n"
			+ "tap ScheduleButton\nframes 30\ntap 2/SelectButton\nframes 3\ntap StartButton\nframes 3\ntap LastPopupOKButton\nuntil Tutorial step 7. 600\nframes 60\ntap btnNext\nframes 30\n"
			+ "tap HomeButton\nuntil Tutorial step 8. 300\nframes 30\ntap btnNext\nframes 30\ntap MissionButton\nframes 60\ntap Mission_NaramButton\nuntil Tutorial step 9. 300\n"
			+ "frames 60\ntap btnNext\nuntil From Server : 10 300\nframes 30\ntap btnNext\nframes 30\ntap MarketButton\nframes 30\n");
		Assert.Contains("m_bTutorialStep : 0 From Server : 1", o);
		Assert.Contains("Mission ID : 2, eClearType : eGMCT_Mission, nData1 : 1", o);
		Assert.Contains("Mission ID : 4, eClearType : eGMCT_Equip, nData1 : 1003", o);
		Assert.Contains("m_bTutorialStep : 9 From Server : 10", o);
		for (int step = 3; step <= 9; step++)
			Assert.Contains($"until: \"Tutorial step {step}.\" after", o);	// the sister's talk of each step
		// every talk had its Next; locked were only the market (step 1: the mission button is left) and persuade and survival
		// (step 2: attack, then OK), and the market no more at the end
		Assert.Equal(new[] { "MarketButton", "Mission_PersuadeButton", "Main_SurvivalButton" },
			Regex.Matches(o, "no active object with onClick named (.+)").Select(m => m.Groups[1].Value.Trim()));
		Assert.Equal(10, run.Server.Received.Count(r => r == TUTORIALNEW));
		Assert.Equal(8, run.Server.Received.Count(r => r == GUIDECOMPLETE));
	}

	[Fact]
	public void MissionNaramShortcutWithoutNaramOpensTheRecharge()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + "tap MissionButton\nframes 30\ntap Grid_MissionList/1\nframes 3\ntap Mission_NaramButton\nframes 3\n"
			+ "tap PopUpOkButton\nframes 30\ntap SlotTemplate(Clone)\nframes 3\ntap btnBuy\nframes 10\ntap btn2\nuntil Application.OpenURL 300\n");
		Assert.DoesNotContain("[Exception]", o);
		Assert.DoesNotContain("tap: no active object", o);
		Assert.Contains("Application.OpenURL http://127.0.0.1/naram?", o);
		Assert.Equal(1, run.Server.Received.Count(r => r == PREPARECASH));
		Assert.Equal(1, run.Server.Received.Count(r => r == UPDATEMISSION));	// the slot's pick only: the shortcut itself sends nothing
	}
}

using System.Linq;
using Xunit;

// The tutorial past its first steps (job 22) and the mission screen's naram shortcut when short of naram (jobs 10, 15).
public class TutorialTests
{
	const ushort GUIDECOMPLETE = 8908, TUTORIALNEW = 8544, UPDATEMISSION = 8758, PREPARECASH = 8916;

	[Fact]
	public void TutorialMissionIsOnlyAttackedAndItsWinAndTheStepTalksCarryTheTutorialToStepFive()
	{
		using var run = new GameRun();
		run.Server.FirstTutorialStep = 0;	// guide mission 1 (an AP potion) sets step 1, guide mission 2 step 2; it clears on the won tutorial battle (step 3), 3 and 4 when their step talks end
		string o = run.Play(LoginTests.LoginScript + "frames 30\ntap InformationButton\nframes 40\nclick 659 100\nframes 10\nclick 490 164\nframes 3\n"
			+ "click 569 442\nuntil CharacterObject_186 600\nframes 40\nclick 509 341\nframes 60\ntap btnNext\nframes 30\ntap btnNext\nframes 30\n"
			+ "tap MissionButton\nframes 30\ntap Mission_PersuadeButton\nframes 3\ntap Mission_AttackButton\nframes 3\ntap Main_SurvivalButton\nframes 3\n"
			+ "tap PopUpOkButton\nuntil [scene] LoadBattleObject 600\nframes 60\nclick 424 416\nframes 40\n"
			+ string.Concat(Enumerable.Repeat("click 736 336\nframes 30\n", 12)) + "until LoginMain_17 600\nframes 30\nclick 518 341\nuntil [scene] InfoMode 300\n"
			+ "until From Server : 3 300\nframes 60\ntap btnNext\nuntil From Server : 4 300\nframes 60\ntap btnNext\nuntil From Server : 5 300\nframes 60\ntap btnNext\nframes 30\n");
		Assert.Contains("m_bTutorialStep : 1 From Server : 2", o);
		Assert.Contains("tap: no active object with onClick named Mission_PersuadeButton", o);	// the tutorial leaves only attack, then OK
		Assert.Contains("tap: no active object with onClick named Main_SurvivalButton", o);
		Assert.Contains("m_bMissionTutorialStep : 2", o);
		Assert.Contains("Mission ID : 2, eClearType : eGMCT_Mission, nData1 : 1", o);
		Assert.Contains("until: \"From Server : 5\" after", o);
		Assert.Equal(2, o.Split("tap: no active object").Length - 1);
		Assert.Equal(5, run.Server.Received.Count(r => r == TUTORIALNEW));
		Assert.Equal(4, run.Server.Received.Count(r => r == GUIDECOMPLETE));
	}

	[Fact]
	public void MissionNaramShortcutWithoutNaramOpensTheRechargeButNothingIsPaid()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + "tap MissionButton\nframes 30\ntap Grid_MissionList/1\nframes 3\ntap Mission_NaramButton\nframes 3\n"
			+ "tap PopUpOkButton\nframes 30\ntap SlotTemplate(Clone)\nframes 3\ntap btnBuy\nframes 10\ntap btn2\nuntil Application.OpenURL 300\n");
		Assert.DoesNotContain("[Exception]", o);
		Assert.DoesNotContain("tap: no active object", o);
		Assert.Contains("Application.OpenURL http://127.0.0.1/naram?", o);
		Assert.Equal(1, run.Server.Received.Count(r => r == PREPARECASH));
		Assert.Equal(1, run.Server.Received.Count(r => r == UPDATEMISSION));	// the slot's pick only: the shortcut itself sends nothing
		Assert.DoesNotContain(run.Server.Received, r => r >= 9748 && r <= 9754);	// no store purchase
	}
}

using System.Linq;
using Xunit;

// The boot and login chain to the home screen and back, through the start's scenes.
public class LoginTests
{
	// Screen spots (GUI coords): the G+ button, World 1 and the world popup's OK, the brother form's fields and button,
	// the OK of the message popup over the form: at 370 when it reuses the waiting popup, at 320 when it is a new one
	// (the waiting popup closes itself 3 s after its last text, so a slow answer meets a new one, or none while it slides
	// away); both spots are clicked, the one without the OK holds nothing. Home: the home screen and its first answers.
	public const string SignIn = "until LoginMain_0 2000\nclick 400 360\n";
	public const string PickWorld = "until LoginMain_11 600\nframes 60\nclick 398 118\nclick 498 411\n";
	public const string Home = "until [scene] LoadBrother 1500\nframes 30\n";
	public static string NewBrother(string elder, string brother) =>
		$"until LoginMain_31 600\nframes 30\nclick 468 385\nframes 30\nclick 468 335\nframes 30\n" +
		$"click 396 364\ntype {elder}\nframes 2\nclick 396 412\ntype {brother}\nframes 2\nclick 519 411\n";
	// A new player from sign-in to home: the first of a run picks World 1, later ones find it saved.
	public static string NewPlayer(string elder, string brother, bool pickWorld = true) => SignIn + (pickWorld ? PickWorld : "") + NewBrother(elder, brother) + Home;
	public static readonly string LoginScript = NewPlayer("Elder1", "Bro1");
	// The home screen's exit button, then the exit popup's Quit / Log out buttons.
	const string ExitPopup = "click 30 460\nframes 30\n", Quit = "click 317 341\nframes 5\n", LogOut = "click 413 341\n";
	const ushort NEWCHAR = 8454, LOGOUT = 8450, ACTIVATE = 8250;

	[Fact]
	public void NewPlayerSignsInPicksWorldMakesBrotherAndReachesHome()
	{
		using var run = new GameRun();
		string o = run.Play("frames 60\nscreen\nuntil [scene] PreLoad 300\nframes 3\nscreen\n" + LoginScript + "tap BarchangeButton\nframes 10\nscreen\n");
		Assert.Contains("[UI/LoadingImg/flyingcat22]", o);	// splash
		Assert.Contains("[UI/Frame_Gaugebar_01]", o);	// PreLoad's progress bar
		Assert.Contains("[scene] Login (additive)", o);
		Assert.Contains("until: \"LoginMain_11\" after", o);	// world list
		Assert.Contains("until: \"LoginMain_31\" after", o);	// new-brother form
		Assert.Contains("[scene] InfoMode", o);
		Assert.Contains("until: \"[scene] LoadBrother\" after", o);
		Assert.Contains("[UI/Main_UI/main_button_mission]", o);	// the home HUD
		Assert.DoesNotContain("tap: no active object", o);	// the top bar's switch to the status bar
		foreach (string label in new[] { "UserNameTxt \"Elder1\"", "SisterNameTxt \"Bro1\"", "UserLevelTxt \"5\"", "SisterLevelTxt \"1\"", "UserGoldTxt \"1,000\"" })
			Assert.Contains("UILabel " + label, o);	// the status bar (FCNGUITopStatus): the brother made and the game started
		Assert.DoesNotContain("[Exception]", o);
	}

	[Fact]
	public void ReturningPlayerGoesStraightToSavedWorldAndBrother()
	{
		using var run = new GameRun();
		run.Play(LoginScript, "p2");
		string o = run.Play(SignIn + Home, "p2");
		Assert.Contains("m_nSaveWorldID : 1", o);
		Assert.Contains("until: \"[scene] LoadBrother\" after", o);
		Assert.Single(run.Server.Received, id => id == NEWCHAR);
	}

	[Fact]
	public void EmptyBrotherNameIsRefused()
	{
		using var run = new GameRun();
		string o = run.Play(SignIn + PickWorld + NewBrother("Elder1", "") + "until LoginMain_10 100\n");
		Assert.Contains("until: \"LoginMain_10\" after", o);
		Assert.DoesNotContain(NEWCHAR, run.Server.Received);
	}

	[Fact]
	public void ActivationCodeIsAskedAndAWrongCodeRefused()
	{
		using var run = new GameRun();
		run.Server.AskActivation = true;
		const string code = "click 400 210\ntype {0}\nframes 2\nclick 400 380\n";
		string o = run.Play(SignIn + "until LoginMain_37 300\n" + string.Format(code, "WRONG") + "until CharacterObject_712 300\n" +
			"frames 30\nclick 468 385\nframes 30\nclick 468 335\nframes 30\n" + string.Format(code, run.Server.ActivationCode) +
			"until LoginMain_11 300\n");
		Assert.Contains("until: \"CharacterObject_712\" after", o);
		Assert.Contains("until: \"LoginMain_11\" after", o);
		Assert.Equal(2, run.Server.Received.Count(id => id == ACTIVATE));
	}

	[Fact]
	public void HomeShowsAttackedAndLevelUpAlertsTheGiftAndItsBuff()
	{
		using var run = new GameRun();
		run.Play(LoginScript, "rival");
		// the next player is met by the rival's brother (the attacked alert; its banner takes the first tap), then the guide
		// missions' EXP (10, 20, 30) takes the elder to level 6; the gift picked is an Exp Service, used from the bag
		const string Guide = "click 672 347\nframes 30\ntap btnNext\n";
		string o = run.Play(SignIn + NewBrother("Elder2", "Bro2") + Home + "screen\nclick 400 200\nframes 60\n" + Guide + "frames 60\n" + Guide +
			"frames 30\ntap btnAngel\nframes 5\ntap btnSelecte\nframes 10\ntap btn2\nframes 90\ntap btnOk\nframes 10\nclick 730 447\nframes 60\n" + Guide +
			"frames 60\nclick 659 100\nframes 10\nclick 490 164\nframes 5\nclick 569 442\nuntil CharacterObject_186 600\nframes 40\nclick 509 341\nframes 60\n" +
			"tap HomeButton\nframes 60\n" + Guide + "until LevelUpUI_1 300\nframes 10\nscreen\nclick 400 200\nframes 60\n" +
			"click 672 417\nframes 30\nclick 400 241\nframes 30\nclick 501 252\nframes 5\nclick 400 341\nuntil Exp Service 300\nclick 521 341\nframes 30\n" +
			"tap InformationButton\nuntil UIBrotherStatus_1 30\nframes 10\nclick 659 100\nframes 5\nclick 694 172\nframes 3\nclick 569 442\nframes 30\n" +
			"click 508 341\nframes 20\ntap HomeButton\nuntil PositiveEffect_1 600\n", "p2");
		Assert.Contains("[UI/Main_UI/revenge_01]", o);
		Assert.Contains("Label (220,300 360x40) \"LevelUpUI_1\"", o);
		Assert.Contains("until: \"PositiveEffect_1\" after", o);	// the buff's time left at home
	}

	[Fact]
	public void LevelUpNoticeStaysWhenThePointerRestsOnItsButton()
	{
		using var run = new GameRun();
		// the guide missions' EXP takes the elder to level 6; before the last reward a tap on the bare home screen leaves
		// the pointer where the notice's OK button will be
		const string Guide = "click 672 347\nframes 30\ntap btnNext\n";
		string o = run.Play(LoginScript + "frames 30\n" + Guide + "frames 60\n" + Guide +
			"frames 30\ntap btnDevil\nframes 5\ntap btnSelecte\nframes 10\ntap btn2\nuntil UIBrotherDisplay_49 90\nframes 90\ntap btnOk\nframes 10\n" +
			"click 730 447\nframes 60\n" + Guide + "frames 60\nclick 659 100\nframes 10\nclick 490 164\nframes 5\nclick 569 442\n" +
			"until CharacterObject_186 600\nframes 40\nclick 509 341\nframes 60\ntap HomeButton\nframes 60\n" +
			"click 672 347\nframes 30\nclick 400 410\nframes 5\ntap btnNext\nuntil LevelUpUI_1 300\nframes 30\nscreen\n");
		Assert.Contains("Label (220,300 360x40) \"LevelUpUI_1\"", o);	// still up 30 frames on, with no tap
	}

	[Fact]
	public void LogOutFromHomeGoesBackToLogin()
	{
		using var run = new GameRun();
		string o = run.Play(LoginScript + ExitPopup + LogOut + "until [scene] Login 600\n" + SignIn + PickWorld + Home);
		Assert.Contains(LOGOUT, run.Server.Received);
		Assert.Equal(2, o.Split("[scene] Login (additive)").Length - 1);
		Assert.Equal(2, o.Split("until: \"[scene] LoadBrother\" after").Length - 1);	// the saved world was cleared: picked again
	}

	[Fact]
	public void QuitFromLoginAndFromHomeEndTheGame()
	{
		using var run = new GameRun();
		string o = run.Play("until LoginMain_0 2000\nclick 30 460\nframes 5\n");
		Assert.Contains("until: \"LoginMain_0\" after", o);
		Assert.DoesNotContain("[start] end in scene", o);
		o = run.Play(LoginScript + ExitPopup + Quit);
		Assert.Contains("until: \"[scene] LoadBrother\" after", o);
		Assert.DoesNotContain("[start] end in scene", o);
		Assert.DoesNotContain(LOGOUT, run.Server.Received);
	}
}

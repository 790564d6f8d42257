using System.Linq;
using Xunit;

// The brother-status screen (stat sheets, items), the warehouse, achievements and titles, options.
public class StatusTests
{
	const ushort MOVEITEM = 9224, USEITEM = 9226, USECASHITEM = 9234, UPGRADEITEM = 9232, UPGRADEITEMRESET = 9236,
		ADDSOCKET = 9242, RESETSOCKET = 9244, DELITEM = 9220, UPGRADEWAREHOUSE = 9248,
		ACHIEVEMENTLIST = 8518, ACHIEVEMENTDETAIL = 8520, UPDATETITLEINFO = 8516, UPDATENEWOPTION = 8538;

	// The TopMenu Info button.
	const string Info = "tap InformationButton\nuntil UIBrotherStatus_1 30\n";
	// Pick a bag cell (1st to 3rd), press one of the three buttons under the bag; OK on a message popup.
	static string Cell(int n) => $"click {490 + 102 * (n - 1)} 172\nframes 3\n";
	static string Btn(int n) => $"click {479 + 90 * (n - 1)} 442\n";
	const string Ok = "frames 20\nclick 508 341\nframes 20\n";

	static int Count(GameRun run, ushort id) => run.Server.Received.Count(r => r == id);
	static void Seen(string output, params string[] texts) { foreach (string t in texts) Assert.Contains("until: \"" + t + "\" after", output); }

	[Fact]
	public void StatSheetsEquipUseRenameEnhanceSocketsAndPray()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + Info +
			// the elder's detailed sheet (portrait), then the Brother tab: the sword on and off again
			"click 300 250\nuntil UIBrotherStatus_42 30\nframes 15\nclick 501 441\nframes 20\nclick 22 195\nframes 20\n" +
			Cell(1) + Btn(1) + "until SisterEmotionT 60\nframes 10\nuntil 22 60\nscreen\nclick 77 179\nframes 3\n" + Btn(1) + "until t_181 60\nframes 10\n" +
			// bag tab 4: an HP potion for the brother at full HP is refused; an AP potion is used
			"click 659 100\nframes 5\n" + Cell(3) + Btn(2) + "until UIBrotherStatus_35 30\n" + Ok + Cell(1) + Btn(2) + "until OnCS_IM_USEITEM_ACK : 0 60\n" + Ok +
			// the name ticket: an empty brother name is refused (ticket kept), then both names
			Cell(2) + Btn(3) + "frames 5\nclick 460 246\ntype\nframes 2\nclick 340 355\nuntil CharacterObject_546 60\n" + Ok +
			Cell(2) + Btn(3) + "frames 5\nclick 460 196\ntype Elder2\nframes 2\nclick 460 246\ntype Bro2\nframes 2\nclick 340 355\nuntil CharacterObject_186 300\n" + Ok +
			// bag tab 1: the sword enhanced with a weapon stone (6 s of progress), then reset with the reset scroll
			"click 461 100\nframes 5\n" + Cell(1) + Btn(2) + "frames 20\nclick 570 133\nframes 3\nclick 178 425\nuntil UIBrotherStatus_32 300\nframes 5\nclick 521 341\nframes 30\n" +
			Cell(1) + Btn(2) + "frames 20\nclick 570 178\nframes 3\nclick 279 425\nframes 20\nclick 413 341\nuntil CharacterObject_195 100\n" + Ok +
			// the cloth armour onto the brother; the costume (bag tab 5) becomes its look, then comes off
			"click 527 100\nframes 5\n" + Cell(2) + Btn(1) + "until SisterEmotionT 60\nframes 10\nclick 725 100\nframes 5\n" + Cell(1) + Btn(2) +
			"frames 10\nclick 340 320\nuntil t_17 60\nframes 10\nclick 154 179\nframes 3\n" + Btn(3) + "frames 10\nclick 340 320\nframes 20\n" +
			// bag tab 2: the leather cap prayed away
			"click 527 100\nframes 5\n" + Cell(1) + Btn(3) + "frames 20\nclick 413 341\nframes 30\n");
		Assert.Contains("\"\n1\n22\n10\n0\n3\n\"", o);	// the brother's level, attack, defence, block, critical with the sword (12, critical 3)
		Seen(o, "UIBrotherStatus_42", "t_181", "UIBrotherStatus_35", "CharacterObject_546", "UIBrotherStatus_32", "CharacterObject_195", "t_17");
		Assert.Equal(3, Count(run, MOVEITEM));
		Assert.Equal(1, Count(run, USEITEM));
		Assert.Equal(2, Count(run, USECASHITEM));
		foreach (ushort id in new[] { UPGRADEITEM, UPGRADEITEMRESET, ADDSOCKET, RESETSOCKET, DELITEM })
			Assert.Equal(1, Count(run, id));
	}

	[Fact]
	public void WarehouseTakesAndGivesItemsAndSellsSlotsForGoldNotNaram()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + Info + "click 22 280\nframes 10\n" +
			// the sword (bag tab 1) and an AP potion (bag tab 4) go in; the sword comes back out
			Cell(1) + Btn(3) + "frames 5\nclick 115 155\nuntil Wooden Sword 60\nclick 659 100\nframes 5\n" + Cell(1) + Btn(3) + "frames 5\nclick 215 155\nuntil AP Potion 60\n" +
			"click 115 155\nuntil Wooden Sword 30\nclick 350 420\nframes 20\n" +
			// two more slot rows for gold; the next step costs Naram (page 2), which the new account lacks
			"click 350 250\nframes 20\nclick 435 341\nframes 60\nclick 350 345\nframes 20\nclick 435 341\nframes 60\n" +
			"click 265 420\nuntil UIWareHouse_3 30\nclick 215 350\nframes 20\nclick 435 341\nframes 30\nclick 435 341\nuntil UICommunity_67 60\n");
		Seen(o, "Wooden Sword", "AP Potion", "UIWareHouse_3", "UICommunity_67");
		Assert.Equal(3, Count(run, MOVEITEM));
		Assert.Equal(3, Count(run, UPGRADEWAREHOUSE));
	}

	[Fact]
	public void AchievementsCountABattleWonAndAnItemBoughtAndTheTitleWonIsWornAndTakenOff()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript +
			// a mission fight won, then a sword bought in the gold shop
			"tap MissionButton\nframes 30\ntap Grid_MissionList/1\nframes 3\ntap Mission_AttackButton\nframes 3\ntap PopUpOkButton\n" +
			BattleTests.Fight + BattleTests.Strike + "until LoginMain_17 600\n" + BattleTests.Close + "tap HomeButton\nframes 30\n" +
			"tap MarketButton\nframes 30\nclick 26 108\nframes 5\nclick 120 164\nframes 3\nclick 324 442\nframes 40\nclick 435 341\nuntil CharacterObject_225 600\n" +
			"frames 40\nclick 509 341\nframes 60\ntap HomeButton\nframes 30\n" + Info +
			"click 300 450\nuntil StringManager_14 100\nframes 5\nclick 140 135\nuntil 1/10 100\nframes 5\nclick 140 90\nuntil StringManager_14 100\nframes 5\n" +
			"click 580 360\nuntil StringManager_15 100\nframes 5\nclick 580 360\nuntil StringManager_14 100\nframes 5\nclick 730 27\nframes 10\n");
		Seen(o, "1/10", "StringManager_15");
		Assert.Equal(1, Count(run, ACHIEVEMENTLIST));
		Assert.Equal(3, Count(run, ACHIEVEMENTDETAIL));
		Assert.Equal(2, Count(run, UPDATETITLEINFO));
	}

	[Fact]
	public void OptionsAreSetOnTheirTabsAndComeBackOnTheNextLogin()
	{
		using var run = new GameRun();
		// the sound, push and optimization tabs; on the last, optimization on and low quality
		string o = run.Play(LoginTests.LoginScript + "click 747 454\nframes 20\n" +
			"click 548 160\nframes 2\nclick 258 308\nframes 2\nclick 400 105\nframes 2\nclick 553 215\nframes 2\nclick 525 105\nframes 2\nclick 548 175\nframes 2\n" +
			"click 548 235\nuntil OptionUI_5 5\nclick 400 385\nframes 30\n");
		Seen(o, "OptionUI_5");
		Assert.DoesNotContain("VALRERENAtlasManager_6", o);	// each sprite of the popup is asked of its atlas
		// the next login loads the low atlas, which holds every sprite the login, home and options look up
		string again = run.Play(LoginTests.SignIn + LoginTests.Home + "click 747 454\nframes 20\nclick 400 385\nframes 30\n");
		Assert.Contains("Add Atlas : NGUI/Atlas/Low/TotalLowNGUI/LowNGUIAtlas", again);
		Assert.DoesNotContain("Has No Sprite", again);
		Assert.DoesNotContain("VALRERENAtlasManager_6", again);
		Assert.Equal(2, Count(run, UPDATENEWOPTION));
	}
}

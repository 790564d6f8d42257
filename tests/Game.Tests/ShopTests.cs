using System.Linq;
using Xunit;

// The shop, player market, naram recharge, lucky card, boxes and guide missions, from the home screen.
public class ShopTests
{
	const ushort BUYITEM = 9728, SELLITEM = 9730, ADDMARKET = 9732, DELMARKET = 9734, BUYMARKET = 9738, BUYCASH = 9742,
		GETLUCKYCARD = 8912, PREPARECASH = 8916, USEITEM = 9226, USECASHITEM = 9234;
	// Shop spots (GUI coords): left tabs gold / market / naram / star, first and second shop slot, the buy button and the
	// confirm popup's OK; bag tabs (weapons, consumables), first bag slot, the sell / list button; a message popup's OK.
	const string Market = "tap MarketButton\nframes 30\n", Gold = "click 26 108\nframes 5\n", Individual = "click 26 178\nframes 30\n";
	// The player market's search form (its level fields at 180,235 and 280,235; the same button then searches).
	const string Search = "click 105 442\nframes 10\n";
	const string Buy = "click 324 442\nframes 40\nclick 435 341\n", CloseMessage = "frames 40\nclick 509 341\nframes 60\n";
	const string BagWeapons = "click 461 100\nframes 5\n", BagFirst = "click 490 164\nframes 3\n", SellButton = "click 594 442\nframes 40\n";

	// The bag's right arrow until its end: the gift box and the lucky pouch sort last (second last and last slot).
	const string BagEnd = "click 743 173\nframes 3\nclick 743 173\nframes 3\nclick 743 173\nframes 3\nclick 743 173\nframes 5\n";

	static string Count(GameRun run, ushort id) => run.Server.Received.Count(r => r == id).ToString();

	[Fact]
	public void GoldShopBuysAndSellsAndRefusesWhatTheGoldCannotPay()
	{
		using var run = new GameRun();
		// the bag one page on: the two Weapon Stones (not a use-up item) sell for what the bag shows, 25, not 2 x 25
		const string Cap = "click 157 100\nframes 5\nclick 120 164\nframes 3\n" + Buy;
		string o = run.Play(LoginTests.LoginScript + Market + Gold + "click 743 173\nframes 5\n" + BagFirst + "screen\n" + SellButton
			+ "click 435 341\nuntil CharacterObject_228 600\n" + CloseMessage
			+ SellButton	// nothing selected: no sell button, no request
			+ "click 157 100\nframes 5\nclick 324 164\nframes 3\n" + Buy + "until CharacterObject_225 600\n" + CloseMessage	// backpack, 800: 225 left
			+ Cap + "until CharacterObject_225 600\n" + CloseMessage + Cap + "until UICommunity_67 300\n");	// leather cap, 120: 105 left, too few for another
		Assert.Contains("Label (445,192 90x25) \"Weapon \"", o);
		Assert.Contains("Label (460,169 90x25) \"25\"", o);
		Assert.Contains("until: \"CharacterObject_228\" after", o);
		Assert.Contains("until: \"UICommunity_67\" after", o);
		Assert.Equal("2", Count(run, BUYITEM));
		Assert.Equal("1", Count(run, SELLITEM));
	}

	[Fact]
	public void PlayerMarketListsTakesBackAndSellsToAnotherPlayer()
	{
		using var run = new GameRun();
		const string List = BagWeapons + BagFirst + SellButton + "click 483 254\ntype 300\nframes 3\nclick 435 341\nuntil CharacterObject_232 600\n" + CloseMessage;
		string seller = run.Play(LoginTests.LoginScript + Market + Individual + List
			+ "click 500 442\nframes 45\nclick 300 120\nframes 3\nclick 415 416\nuntil CharacterObject_245 600\n" + CloseMessage + List, "seller");
		// the same data folder keeps the world the seller picked, so the buyer goes straight to the brother form
		string buyer = run.Play(LoginTests.SignIn + LoginTests.NewBrother("Elder2", "Bro2") + LoginTests.Home
			+ Market + Individual + "until Elder1 300\n" + Search + "click 207 250\ntype 2\nframes 3\nclick 105 442\nuntil StringManager_45 300\n"	// levels 2-10: the level-1 sword is left out
			+ Search + "click 207 250\ntype 1\nframes 3\nclick 105 442\nuntil Elder1 300\nframes 5\nclick 200 160\nframes 3\n" + Buy + "until CharacterObject_250 600\n", "buyer");	// 1-10: found
		Assert.Contains("until: \"CharacterObject_245\" after", seller);
		Assert.Contains("until: \"StringManager_45\" after", buyer);	// the empty list
		Assert.Contains("until: \"CharacterObject_250\" after", buyer);
		Assert.Equal("2", Count(run, ADDMARKET));
		Assert.Equal("1", Count(run, DELMARKET));
		Assert.Equal("1", Count(run, BUYMARKET));
	}

	[Fact]
	public void NotEnoughNaramOpensTheRechargeListAndTheWebShop()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + Market + "click 120 164\nframes 3\n" + Buy + "until UICashItemListUIData_5 600\nframes 10\n"
			+ "click 340 325\nframes 20\ntap SlotTemplate(Clone)\nframes 3\ntap btnBuy\nframes 10\ntap btn2\nuntil Application.OpenURL 600\n"
			+ "frames 30\ntap btnClose\nframes 10\nclick 115 39\nframes 10\ntap SlotTemplate(Clone)\nframes 3\n");	// closed, then the shop's own Naram button
		Assert.Contains("Application.OpenURL http://127.0.0.1/naram?", o);
		Assert.DoesNotContain("tap: no active object", o);
		Assert.Equal("1", Count(run, BUYCASH));
		Assert.Equal("1", Count(run, PREPARECASH));
	}

	[Fact]
	public void PresentBoxGivesTheLuckyCardOnce()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + "frames 30\nclick 237 379\nframes 150\ntap btnNext\nframes 150\nuntil HP Potion 300\nscreen\ntap btnOk\nframes 60\nclick 237 379\nframes 60\n");
		Assert.DoesNotContain("tap: no active object", o);	// the talk's Next, then the card's OK once revealed
		Assert.Contains("UISprite imgItemIcon [Icon_Potion_1001]\n  UILabel labelItemName \"HP Potion\"", o);	// the card's prize
		Assert.Equal("1", Count(run, GETLUCKYCARD));	// the box tapped again asks no second card
	}

	[Fact]
	public void GiftBoxAndLuckyPouchGiveTheirPrizes()
	{
		using var run = new GameRun();
		string o = run.Play(LoginTests.LoginScript + "tap InformationButton\nframes 40\nclick 659 100\nframes 10\n" + BagEnd
			+ "click 592 164\nframes 5\nclick 659 442\nframes 10\nclick 304 252\nframes 3\nclick 397 340\nuntil HP Potion 600\nframes 10\nclick 460 340\n" + CloseMessage
			+ BagEnd + "click 690 164\nframes 5\nclick 659 442\nframes 200\nuntil AP Potion 300\nscreen\ntap btLottoRetry\nframes 250\nuntil Leather Cap 300\nscreen\n"
			+ "tap btLottoRetry\nframes 60\ntap btn2\nframes 60\nscreen\n");	// no pouch left: the offer to buy more opens the shop's star tab
		Assert.Contains("until: \"HP Potion\" after", o);
		Assert.DoesNotContain("tap: no active object", o);
		Assert.Contains("\"UIShop_51\"", o);
		Assert.Contains("UILabel labelItemName \"AP Potion\"", o);	// the pouch's two draws
		Assert.Contains("UILabel labelItemName \"Leather Cap\"", o);
		Assert.Equal("3", (run.Server.Received.Count(r => r == USEITEM || r == USECASHITEM)).ToString());	// the box and two pouches: none asked with no pouch left
	}

	[Fact]
	public void GuideMissionsRewardJumpAndLetThePlayerPickDevil()
	{
		using var run = new GameRun();
		const string Guide = "click 672 347\nframes 30\ntap btnNext\n";
		string o = run.Play(LoginTests.LoginScript + "frames 30\n" + Guide + "frames 60\n" + Guide
			+ "frames 30\ntap btnDevil\nframes 5\ntap btnSelecte\nframes 10\ntap btn2\nuntil UIBrotherDisplay_49 90\nframes 90\nscreen\ntap btnOk\nframes 10\n"
			+ "click 730 447\nframes 60\n" + Guide	// the beginner tip's close, then mission 3 sends the player to the bag
			+ "frames 60\nclick 659 100\nframes 10\nclick 490 164\nframes 5\nclick 569 442\nuntil CharacterObject_186 600\n" + CloseMessage
			+ "tap HomeButton\nframes 60\n" + Guide + "frames 30\ntap BarchangeButton\nframes 10\nscreen\n");
		Assert.Contains("UISprite imgSelectedDevil", o);	// the server's answer: the devil picked
		Assert.Contains("until: \"UIBrotherDisplay_49\" after", o);	// the home screen's devil side at once (its wing and bonus)
		Assert.Contains("[UI/Status/devil_wing]", o);
		Assert.DoesNotContain("tap: no active object", o);
		// the three missions' rewards: 100, 200 and 300 gold, 10, 20 and 30 EXP
		foreach (string label in new[] { "UserLevelTxt \"6\"", "UserExpTxt \"16%\"", "UserGoldTxt \"1,600\"" })
			Assert.Contains("UILabel " + label, o);
		// a new start: the brother is still the devil
		string o2 = run.Play(LoginTests.SignIn + LoginTests.Home + "until UIBrotherDisplay_49 60\nscreen\n");
		Assert.Contains("until: \"UIBrotherDisplay_49\" after", o2);
		Assert.Contains("[UI/Status/devil_wing]", o2);
	}
}

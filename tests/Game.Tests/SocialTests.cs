using System.Linq;
using Xunit;

// Messages, posts and gifts; community; another player's home; guild; area info. Two players share one
// server: Bobby signs up first, so Alice, the newer one, is met by his brother as an enemy and he is the one who asks.
public class SocialTests
{
	const ushort SEARCHFRIEND = 8820, MATCHFRIEND = 8822, RANKLIST = 8832, UPDATEMESSAGE = 9988, REQUESTFRIEND = 9990, REPLYFRIEND = 9992,
		SENDGIFT = 10002, SENDPOST = 10008, NEWPRAISE = 10014, MAKECOMMENT = 10030, DELETECOMMENT = 10032, ADDMYCOMMENT = 10034,
		VISITOTHERHOME = 10078, ADDGUILDCOMMENT = 10096, GUILDNOTICE = 10054, GUILDMISSIONRESULT = 10086,
		GUILDCHALLENGERESULT = 10092, REMOVEMEMBER = 10042, CHANGEMEMBERLEVEL = 10070, BUYMAP = 9746, GUILDBATTLEAPPLY = 10098, GUILDBATTLEACCEPT = 10100, GIVEUPMAP = 10102,
		GUILDBATTLEATTACK = 9488, GUILDBATTLERESULT = 9490;

	// A known player signs in again.
	const string Back = LoginTests.SignIn + LoginTests.Home;
	// The status screen's Brother tab: the sword (first bag cell) put on.
	const string WearSword = "tap InformationButton\nuntil UIBrotherStatus_1 30\nclick 22 195\nframes 20\nclick 490 172\nframes 3\nclick 479 442\nuntil SisterEmotionT 60\nframes 10\n";
	static string Wait(string key) => $"until {key} 600\nframes 20\nclick 508 341\nframes 30\n";	// and OK on its popup
	static string Seen(string key) => "until: \"" + key + "\" after";

	// Community, friend tab: search by name, then ask the one found to be a friend.
	const string AskAlice = "tap CommunityButton\nframes 5\nclick 27 120\nframes 3\nclick 737 89\nframes 3\n" +
		"click 575 446\ntype Alice\nframes 2\nclick 719 445\nuntil Lv.5 600\nclick 682 153\n";
	// Guild screen without a guild: the form's name and description, make, and the confirmation's OK.
	static string MakeGuild(string name) =>
		$"tap GuildButton\nframes 30\nclick 200 310\ntype {name}\nframes 2\nclick 200 380\ntype Ours\nframes 2\nclick 313 445\nframes 30\nclick 260 330\n";
	// Area info: a place row (the first at y 146, the fourth at 306; free places list first, so a held Place 1 is fourth),
	// the action button, the popup's confirm button.
	static string PlaceAction(int y, string detail) => $"click 200 {y}\nuntil {detail} 600\nclick 686 449\nframes 10\nclick 284 360\n";
	// Into a battle and through it: start, twelve strikes, the result popup's OK, back home.
	static readonly string Battle = "until [scene] BattleMode 600\nframes 60\nclick 424 416\nframes 40\n" +
		string.Concat(Enumerable.Repeat("click 736 336\nframes 30\n", 12)) + "until LoginMain_17 600\nframes 30\nclick 518 341\nuntil [scene] InfoMode 600\nframes 30\n";

	static GameRun TwoPlayers()
	{
		var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob"), "bob");
		run.Play(LoginTests.NewPlayer("Alice", "BroAl", false), "alice");
		return run;
	}

	[Fact]
	public void FriendRequestIsAcceptedInTheInboxThenAGiftAndAPostWithAnItemArrive()
	{
		using var run = TwoPlayers();
		string bob = run.Play(Back + AskAlice + Wait("CharacterObject_322"), "bob");
		// Alice accepts in her inbox, visits her new friend, praises him (a second time the same day is refused) and leaves
		// a present (item 1001); the brother's thanks and refusal are speech bubbles, their keys wrapped after "CharacterObjec"
		string alice = run.Play(Back + "tap MessageButton\nframes 5\nclick 200 150\nframes 40\nclick 413 341\n" + Wait("CharacterObject_334") +
			"tap CommunityButton\nframes 5\nclick 27 120\nframes 3\nclick 507 89\nframes 100\nclick 642 153\n" +
			"until [scene] LoadOtherBrother 600\nframes 60\nclick 543 452\nuntil t_396 100\nclick 543 452\nuntil t_399 100\nframes 30\nclick 638 452\nframes 30\nclick 76 32\nframes 60\n", "alice");
		// Bob takes the present, then posts his sword to Alice (post tab, send, friend, item, text, send); his fame in the ranking
		string bob2 = run.Play(Back + "tap MessageButton\nframes 5\nclick 200 150\nframes 40\nclick 413 341\n" + Wait("CharacterObject_367") +
			"click 27 232\nframes 10\nclick 711 446\nframes 30\nclick 300 105\nframes 3\nclick 408 411\nframes 30\n" +
			"click 560 95\nframes 3\nclick 300 160\ntype A sword for you\nframes 2\nclick 313 428\n" + Wait("CharacterObject_371") +
			"tap CommunityButton\nframes 5\nclick 27 320\nframes 10\nclick 627 89\nframes 30\nuntil 5Lv 600\nscreen\n", "bob");
		// Alice opens the post, sees the sword and collects it
		string alice2 = run.Play(Back + "tap MessageButton\nframes 5\nclick 27 232\nframes 10\nclick 200 150\nuntil Wooden Sword 600\n" +
			"frames 20\nclick 313 428\nuntil CharacterObject_382 600\n", "alice");
		Assert.Contains(Seen("CharacterObject_322"), bob);	// request sent
		Assert.Contains(Seen("CharacterObject_334"), alice);	// accepted
		Assert.Contains(Seen("t_396"), alice);	// praised
		Assert.Contains(Seen("t_399"), alice);	// not twice a day
		Assert.Contains("Label (511,125 100x56) \"1\"", bob2);	// the fame ranking: one praise, Bob's (first row)
		Assert.Contains(Seen("CharacterObject_367"), bob2);	// present taken
		Assert.Contains(Seen("CharacterObject_371"), bob2);	// post sent
		Assert.Contains(Seen("Wooden Sword"), alice2);
		Assert.Contains(Seen("CharacterObject_382"), alice2);	// post collected
		foreach (ushort id in new[] { REQUESTFRIEND, REPLYFRIEND, NEWPRAISE, SENDGIFT, SENDPOST })
			Assert.Contains(id, run.Server.Received);
	}

	[Fact]
	public void CommunitySearchesAsksRanksAndKeepsTheOwnWallAndTheRequestIsRefused()
	{
		using var run = TwoPlayers();
		string o = run.Play(Back + "tap CommunityButton\nframes 5\n" +
			// own wall: greeting, a note, the note deleted
			"click 719 155\nframes 30\nclick 398 250\ntype Hi from Bob\nframes 2\nclick 443 341\n" + Wait("CharacterObject_418") +
			"click 719 445\nframes 30\nclick 398 250\ntype First note\nframes 2\nclick 413 341\n" + Wait("CharacterObject_411") +
			"click 730 228\n" + Wait("CharacterObject_417") +
			// friends: recommended, a name nobody has, then Alice asked; the ranking
			"click 27 120\nframes 3\nclick 627 89\nuntil Alice 600\nclick 737 89\nframes 3\n" +
			"click 575 446\ntype Nobody\nframes 2\nclick 719 445\n" + Wait("CharacterObject_121") +
			"click 575 446\ntype Alice\nframes 2\nclick 719 445\nuntil Lv.5 600\nclick 682 153\n" + Wait("CharacterObject_322") +
			"click 27 320\nuntil 5Lv 600\nscreen\n", "bob");
		// Alice refuses the request in her inbox (the popup's second button), then deletes it; it stays gone at her next visit
		const string Inbox = "tap MessageButton\nframes 5\n";
		string alice = run.Play(Back + Inbox + "click 200 150\nframes 40\nclick 509 341\n" + Wait("CharacterObject_333") + "click 731 150\nframes 10\n", "alice");
		string alice2 = run.Play(Back + Inbox + "until UIMessage_0 100\n", "alice");
		foreach (string key in new[] { "CharacterObject_418", "CharacterObject_411", "CharacterObject_417", "Alice", "CharacterObject_121", "CharacterObject_322" })
			Assert.Contains(Seen(key), o);
		Assert.Contains("Label (252,192 250x56) \"Alice\"", o);	// second in the ranking
		Assert.Contains(Seen("CharacterObject_333"), alice);	// refused
		Assert.Contains(Seen("UIMessage_0"), alice2);	// the inbox is empty
		foreach (ushort id in new[] { ADDMYCOMMENT, DELETECOMMENT, MATCHFRIEND, REQUESTFRIEND, RANKLIST, REPLYFRIEND, UPDATEMESSAGE })
			Assert.Contains(id, run.Server.Received);
		Assert.Equal(2, run.Server.Received.Count(id => id == SEARCHFRIEND));
	}

	[Fact]
	public void AnotherPlayersHomeIsVisitedItsWornItemSeenWrittenOnAndLeftByTheHomeButton()
	{
		using var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob"), "bob");
		run.Play(LoginTests.NewPlayer("Alice", "BroAl", false) + WearSword, "alice");
		// From the recommended list: not a friend, so praise is refused; a note on the wall; her brother's sword (its slot
		// tapped); the home button
		string o = run.Play(Back + "tap CommunityButton\nframes 5\nclick 27 120\nframes 3\nclick 627 89\nuntil Alice 600\nclick 647 153\n" +
			"until [scene] LoadOtherBrother 600\nframes 60\nscreen\nclick 543 452\n" + Wait("UIOtherHome_1") +
			"click 723 452\nframes 40\nclick 345 222\ntype Hi Alice\nframes 2\nclick 685 221\nuntil Hi Alice 600\nscreen\nclick 701 446\nframes 30\n" +
			"click 77 179\nuntil Wooden Sword 100\nclick 76 32\nframes 60\n", "bob");
		Assert.Contains("[scene] FriendInfoMode", o);
		Assert.Contains("\"BroAl[Lv.1]\"", o);	// her brother's card
		Assert.Contains(Seen("UIOtherHome_1"), o);
		Assert.Contains("Label (320,265 300x56) \"Hi Alice\"", o);	// the note on her wall
		Assert.Contains(Seen("Wooden Sword"), o);	// what her brother wears
		Assert.Contains("end in scene InfoMode", o);
		Assert.DoesNotContain("[Exception]", o);
		Assert.Contains(VISITOTHERHOME, run.Server.Received);
		Assert.Contains(MAKECOMMENT, run.Server.Received);
		Assert.DoesNotContain(NEWPRAISE, run.Server.Received);
	}

	[Fact]
	public void GuildIsMadeJoinedManagedAndFoughtFor()
	{
		using var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob") + MakeGuild("Knights") + Wait("StringManager_99"), "bob");
		// the same name again is refused; Alice applies to Bob's guild from the list instead
		string alice = run.Play(LoginTests.NewPlayer("Alice", "BroAl", false) + MakeGuild("Knights") + Wait("CharacterObject_420") +
			"click 213 224\nuntil Knights 600\nclick 600 140\nframes 10\nclick 295 444\n" + Wait("UIGuild_0"), "alice");
		// Bob's manage popup: her entry accepted
		run.Play(Back + "tap GuildButton\nframes 30\nclick 138 448\nframes 30\nclick 590 146\nframes 5\nclick 526 400\nframes 60\n", "bob");
		// the guild's offer in her inbox; confirmed, her guild screen shows it
		string alice2 = run.Play(Back + "tap MessageButton\nframes 5\nclick 200 150\nframes 40\nclick 413 341\nframes 200\n" +
			"tap HomeButton\nframes 10\ntap GuildButton\nuntil ( 1 / 2 ) 600\nscreen\n", "alice");
		// Bob: notice, a member's mission helped with, the guild challenge, the wall, the ranking, then in the manage popup
		// Alice's grade changed (a member, 5, becomes 3) and Alice removed
		string bob = run.Play(Back + "tap GuildButton\nframes 30\nclick 330 245\nframes 5\nclick 220 180\ntype Meet at noon\nframes 2\nclick 245 245\nframes 30\n" +
			"click 27 220\nuntil [Alice] 600\nclick 200 145\nframes 10\nclick 303 447\n" + Battle +
			"tap GuildButton\nframes 30\nclick 416 448\n" + Battle +
			"tap GuildButton\nframes 30\nclick 27 420\nframes 30\nclick 300 404\ntype Hello guild\nframes 2\nclick 692 404\nframes 30\nclick 27 320\nuntil [Bobby] 600\nclick 27 120\nframes 30\n" +
			"click 138 448\nframes 30\nclick 238 188\nframes 5\nclick 319 452\nuntil StringManager_93 100\nclick 145 452\nframes 20\nclick 260 330\nuntil StringManager_105 600\n", "bob");
		Assert.Contains(Seen("CharacterObject_420"), alice);	// name taken
		Assert.Contains(Seen("UIGuild_0"), alice);	// applied
		Assert.Contains(Seen("( 1 / 2 )"), alice2);	// a member: two in the guild, one on line
		Assert.Contains("\"Knights\"", alice2);
		Assert.Equal(2, bob.Split("until: \"[scene] InfoMode\" after").Length - 1);	// both battles ended at home
		Assert.Contains(Seen("[Bobby]"), bob);	// the guild ranking names its master
		Assert.Contains(Seen("StringManager_93"), bob);	// her new grade
		Assert.Contains(Seen("StringManager_105"), bob);	// removed
		foreach (ushort id in new[] { GUILDNOTICE, GUILDMISSIONRESULT, GUILDCHALLENGERESULT, ADDGUILDCOMMENT, CHANGEMEMBERLEVEL, REMOVEMEMBER })
			Assert.Contains(id, run.Server.Received);
	}

	[Fact]
	public void PlacesAreBoughtForGoldWarDeclaredOnAnotherGuildsPlaceAndOneGivenUp()
	{
		using var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob") + MakeGuild("Knights") + Wait("StringManager_99") + "tap GuildareaButton\nframes 30\n" + PlaceAction(146, "UIAreaInfo_31") + Wait("CharacterObject_559"), "bob");
		// Alice's 1,000 gold do not pay for Place 2 (2,000), listed first; Place 1, the Knights', listed last, offers her a war
		string a = run.Play(LoginTests.NewPlayer("Alice", "BroAl", false) + MakeGuild("Rivals") + Wait("StringManager_99") + "tap GuildareaButton\nframes 30\n" + PlaceAction(146, "UIAreaInfo_31") + Wait("CharacterObject_561") +
			"click 200 306\nuntil Knights 600\nscreen\nclick 686 449\nframes 10\nclick 284 360\nframes 30\n", "alice");
		string o = run.Play(Back + "tap GuildareaButton\nframes 30\n" + PlaceAction(306, "Knights") + Wait("CharacterObject_644") + "click 200 306\nuntil UIAreaInfo_31 600\nscreen\n", "bob");
		Assert.Contains("Label (95.88666,127.826126 166.66669x37.5) \"Place 2\"", a);	// the free places first,
		Assert.Contains("Label (95.88666,287.56955 166.66669x37.5) \"Place 1\"", a);	// the held one after them
		Assert.Contains(Seen("CharacterObject_561"), a);	// not enough gold
		Assert.Contains("Label (519.80566,294.49673 200x40) \"Knights\"", a);	// Place 1's owner guild
		Assert.Contains("\"UIAreaInfo_12\"", a);	// declare war, offered on another guild's place
		Assert.Contains(Seen("CharacterObject_644"), o);	// given up
		Assert.Contains("\"UIAreaInfo_35\"", o.Substring(o.LastIndexOf(Seen("CharacterObject_644"))));	// Place 1 for sale again
		Assert.Equal(2, run.Server.Received.Count(id => id == BUYMAP));
		Assert.Contains(GUILDBATTLEAPPLY, run.Server.Received);
		Assert.Contains(GIVEUPMAP, run.Server.Received);
	}

	[Fact]
	public void WarOnAGuildsPlaceIsAcceptedInTheInboxAnEnemyFoughtAndItEndsInTime()
	{
		using var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob") + MakeGuild("Knights") + Wait("StringManager_99") + "tap GuildareaButton\nframes 30\n" + PlaceAction(146, "UIAreaInfo_31") + Wait("CharacterObject_559"), "bob");
		run.Play(LoginTests.NewPlayer("Alice", "BroAl", false) + MakeGuild("Rivals") + Wait("StringManager_99") + "tap GuildareaButton\nframes 30\n" + PlaceAction(306, "Knights") + "frames 30\n", "alice");
		// Bob accepts the offer (the first of three buttons), then his guild's war tab lists the enemy; he fights her
		string o = run.Play(Back + "tap MessageButton\nframes 5\nclick 200 150\nframes 40\nclick 317 341\nframes 60\n" +
			"tap HomeButton\nframes 10\ntap GuildButton\nframes 30\nclick 27 220\nuntil Alice 600\nuntil Rivals 600\nscreen\nclick 200 145\nframes 10\nclick 303 447\n" + Battle, "bob");
		// The war's time is up: it ends at Alice's next ping (every 30 s of game time), the Knights ahead 1:0; the end's
		// splash shows for 5 s
		run.Server.WarMinutes = 0;
		string end = run.Play(Back + string.Concat(Enumerable.Repeat("frames 100\nscreen\n", 12)), "alice");
		Assert.Contains("Label (142.90933,124 200x40) \"Alice\"", o);	// the war enemy listed
		Assert.Contains("\"Rivals\"", o.Substring(o.IndexOf(Seen("Alice"))));	// the attacking guild's score line
		Assert.Contains("until: \"[scene] InfoMode\" after", o);
		Assert.Contains("[UI/Guild/Frame_Big_GuildLose_K]", end);	// the Rivals lost
		foreach (ushort id in new[] { GUILDBATTLEAPPLY, GUILDBATTLEACCEPT, GUILDBATTLEATTACK, GUILDBATTLERESULT })
			Assert.Contains(id, run.Server.Received);
	}

	[Fact]
	public void EnemyIsReconciledByAnOfferAcceptedInTheInbox()
	{
		const ushort MAKEHOSTILE = 9998, REQUESTMAKEUP = 8840, REPLYMAKEUP = 8842;
		// Community, enemies tab; Reconcile: the first enemy's popup, its third button, the offer's money field, OK
		const string Enemies = "tap CommunityButton\nframes 30\nclick 27 220\nframes 30\n";
		static string Reconcile(int gold) => $"click 300 150\nframes 30\nclick 433 419\nframes 30\nclick 495 178\ntype {gold}\nframes 2\nclick 413 341\n";
		using var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob"), "bob");
		// Alice, met by Bob's brother, offers more gold than her 1000 (refused), then 300
		string alice = run.Play(LoginTests.NewPlayer("Alice", "BroAl", false) + Enemies + Reconcile(5000) + Wait("CharacterObject_89") + Reconcile(300) + Wait("CharacterObject_88"), "alice");
		// Bob marks her as his enemy too, then accepts the offer in his inbox: both lose the other
		string bob = run.Play(Back + Enemies + "click 719 445\nframes 30\nclick 345 178\ntype Alice\nframes 2\nclick 443 341\n" + Wait("CharacterObject_346") +
			"tap MessageButton\nuntil Message_31 600\nclick 200 150\nframes 40\nclick 413 341\n" + Wait("CharacterObject_355") + Enemies + "until UICommunity_17 100\n", "bob");
		string alice2 = run.Play(Back + Enemies + "until UICommunity_17 100\n", "alice");
		Assert.Contains(Seen("CharacterObject_89"), alice);	// too much
		Assert.Contains(Seen("CharacterObject_88"), alice);	// offered
		Assert.Contains(Seen("CharacterObject_346"), bob);	// marked
		Assert.Contains(Seen("CharacterObject_355"), bob);	// accepted: the enemy dropped
		Assert.Contains(Seen("UICommunity_17"), bob);	// no enemies
		Assert.Contains(Seen("UICommunity_17"), alice2);
		Assert.Contains(MAKEHOSTILE, run.Server.Received);
		Assert.Equal(2, run.Server.Received.Count(id => id == REQUESTMAKEUP));
		Assert.Equal(1, run.Server.Received.Count(id => id == REPLYMAKEUP));
	}

	[Fact]
	public void BountyBeyondTheLargestSumIsRefusedWithAMessage()
	{
		using var run = new GameRun();
		run.Play(LoginTests.NewPlayer("Bobby", "BroBob"), "bob");
		// Alice, met by Bob's brother: the enemies tab, his bounty button, ten billion gold typed, OK
		string o = run.Play(LoginTests.NewPlayer("Alice", "BroAl", false) + "tap CommunityButton\nframes 30\nclick 27 220\nframes 30\n" +
			"click 640 153\nframes 30\nclick 420 235\ntype 10000000000\nframes 2\nclick 443 341\nuntil UICommunity_68 100\n", "alice");
		Assert.Contains(Seen("UICommunity_68"), o);	// not a number the bounty takes
		Assert.DoesNotContain("[Exception]", o);
	}
}

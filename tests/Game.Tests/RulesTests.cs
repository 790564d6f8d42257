/*
 * Checks the game's loaders and managers in process. Rules loads the XML data once through the
 * loader's Awake and Start, and WithResources points StandIn at a temporary folder and undoes that
 * afterwards. Read turns a written packet into a readable one. Each manager test writes packet
 * fields by hand in the order the manager reads them, then checks the parsed state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// In-process tests of the game's own rules (no game process). They share the game's statics, so
// they run one after another in one collection.
[CollectionDefinition("game statics", DisableParallelization = true)]
public class GameStatics { }

static class Rules
{
	/// <summary>
	/// Set after the first load, so the later tests in the same process reuse the loaded tables
	/// instead of loading them again.
	/// </summary>
	static bool s_Loaded;
	public static GuildBattleConstInfoMgr s_GuildConst;	// kept: a later StandIn.Reset drops SingleTon's character

	// As PreLoadData.Awake and OnLoad do: the loader's Awake, then Start with the XML setting on.
	public static void LoadData()
	{
		if (s_Loaded) return;
		GlobalData.GameSetting.LoadXml = true;
		var pLoader = new CRSXmlDataLoader();
		pLoader.Awake();
		pLoader.Start();
		s_GuildConst = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleConstInfo;
		s_Loaded = true;
	}

	// Runs fn with the engine's resources read from a temporary folder (tmp/Resources).
	public static void WithResources(Action<string> fn)
	{
		// A GUID in "N" form gives each call its own folder, so one run's files cannot meet
		// another's.
		string szOld = StandIn.ResourcesRoot, szTmp = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));
		StandIn.Reset();
		StandIn.ResourcesRoot = Path.Combine(szTmp, "Resources");
		// The finally block restores the old root, resets again and deletes the whole temporary
		// tree, even when fn throws.
		try { fn(StandIn.ResourcesRoot); }
		finally { StandIn.ResourcesRoot = szOld; StandIn.Reset(); Directory.Delete(szTmp, true); }
	}

	public static Packet Read(Packet p)
	{
		var bytes = new byte[p.GetTotalPacketSize()];
		Array.Copy(p.m_pData, bytes, bytes.Length);
		return new Packet(bytes);
	}

	// The short date form: u16 year, then month, day, hour, minute, second as bytes.
	public static void WriteDate(Packet p)
	{
		// These bytes stand for 2024-05-03 09:07:00. The managers show it as "2024/5/3/9:7",
		// without zero padding and without seconds.
		p.Write((ushort)2024); p.Write((byte)5); p.Write((byte)3); p.Write((byte)9); p.Write((byte)7); p.Write((byte)0);
	}
}

[Collection("game statics")]
public class RulesTests
{
	[Fact]
	public void DictionaryTableRoundTripsThroughXmlFiles()
	{
		Rules.WithResources(szRoot =>
		{
			var table = new SerializableDictionary<byte, StringSubTypeManager>();
			// Key 1 gets no sub-entries, so the reload must also keep an empty entry.
			foreach (byte b in new byte[] { 0, 1, 2 })
			{
				var pSub = new StringSubTypeManager { m_bType = b };
				if (b != 1)
				{
					var pData = new StringDataManager { m_bSubType = b };
					// The angle brackets and ampersand check that XML escaping round-trips the
					// text unchanged.
					pData.m_DataList.Add("Key_" + b, "text <" + b + "> & more");
					pSub.m_DataList.Add(b, pData);
				}
				table.Add(b, pSub);
			}
			// The test creates the XMLData folder itself; SaveData then writes RulesTable.txt into
			// it.
			Directory.CreateDirectory(Path.Combine(szRoot, "XMLData"));
			Assert.True(CRSXmlDataAccesor.SaveData(ref table, "RulesTable"));
			Assert.True(File.Exists(Path.Combine(szRoot, "XMLData", "RulesTable.txt")));

			SerializableDictionary<byte, StringSubTypeManager> back = null;
			Assert.True(CRSXmlDataAccesor.LoadData(ref back, "RulesTable"));
			Assert.Equal(new byte[] { 0, 1, 2 }, back.Keys);
			Assert.Empty(back[1].m_DataList);
			Assert.Equal("text <2> & more", back[2].m_DataList[2].m_DataList["Key_2"]);

			// A missing table reports false and leaves the target as it was.
			var kept = back;
			Assert.False(CRSXmlDataAccesor.LoadData(ref kept, "NoSuchTable"));
			Assert.Same(back, kept);
		});
	}

	[Fact]
	public void AfterLoadLinksCourseRewardItemsOnlyForItemRewardTypes()
	{
		Rules.LoadData();
		CourseTemplate pItemReward = GlobalData.GetCourseTemplate(1), pExpReward = GlobalData.GetCourseTemplate(2);
		Assert.Equal(4, pItemReward.m_bRewardType);
		// Same, not Equal: the course must point at the very instance held in the item table.
		Assert.Same(GlobalData.GetItemTemplate(1010), pItemReward.m_pItemTemplate);
		Assert.Equal(1, pExpReward.m_bRewardType);
		Assert.Null(pExpReward.m_pItemTemplate);
	}

	[Fact]
	public void AfterLoadIndexesSchedulesByRoomAndNamesItemClasses()
	{
		Rules.LoadData();
		ScheduleTemplate pSchedule = GlobalData.GetScheduleTemplate(51);
		Assert.Same(pSchedule, GlobalData.g_ScheduleTemplateMgr.GetScheduleTemplateByPlaceID(pSchedule.m_wRoomID));
		// Equal counts mean the room index holds exactly as many entries as there are schedules.
		Assert.Equal(GlobalData.g_ScheduleTemplateMgr.m_mapData.Count, GlobalData.g_ScheduleTemplateMgr.m_mapPlaceID.Count);
		Assert.Equal(StringData.ItemTemplate_1, GlobalData.GetItemTemplate(1005).m_szClassString);
	}

	[Fact]
	public void PostBoxParsesPostsNewestFirstAndFlagsUncollectedOnes()
	{
		Rules.LoadData();
		var p = new Packet(1);
		p.Write((ushort)3);
		// The posts are written as 7, 9, 8 and read back as 9, 8, 7, so the box orders them by
		// falling id.
		foreach (uint dwID in new uint[] { 7, 9, 8 })
		{
			// The fields are id, a u32, sender, text, then money of 100 × id, giving 700 for post
			// 7 and 800 for post 8.
			p.Write(dwID); p.Write(70u); p.Write("Sender" + dwID); p.Write("hello"); p.Write(100u * dwID);
			// Only post 7 gets the value 1 here. m_flagNew stays set while post 7 is in the box
			// and clears once it is removed.
			p.Write((byte)(dwID == 7 ? 1 : 2));
			Rules.WriteDate(p);
			p.Write((byte)(dwID == 7 ? 1 : 0));
			// Post 7 carries one item (ref 1005, id 900), so its second item slot stays null.
			if (dwID == 7) { p.Write((ushort)1005); p.Write(900u); p.Write((ushort)0); p.Write((byte)0); }
		}
		var pBox = new PostMgr();
		pBox.GetInfoPacket(Rules.Read(p));

		var list = pBox.GetList();
		Assert.Equal(new uint[] { 9, 8, 7 }, new[] { ((Post)list[0]).m_dwID, ((Post)list[1]).m_dwID, ((Post)list[2]).m_dwID });
		Assert.Equal(134f, ((Post)list[2]).m_RectList.y);
		Post pPost = pBox.GetPost(7);
		Assert.Equal("Sender7", pPost.m_szName);
		Assert.Equal(700u, pPost.m_dwMoney);
		Assert.Equal("2024/5/3/9:7", pPost.m_szDate);
		Assert.Equal(1005, pPost.m_pItem[0].m_wRefID);
		Assert.Equal(900u, pPost.m_pItem[0].m_dwID);
		Assert.Null(pPost.m_pItem[1]);
		Assert.Equal(800u, pBox.GetPost(8).m_dwMoney);
		Assert.True(pBox.m_flagNew);
		pBox.RemovePost(7);
		Assert.False(pBox.m_flagNew);
	}

	[Fact]
	public void MailboxReadsTheFieldsEachMessageTypeCarries()
	{
		Rules.LoadData();
		var p = new Packet(1);
		p.Write((ushort)3);
		foreach (byte bType in new byte[] { 10, 18, 5 })
		{
			// The message id equals its type, so GetMessage(type) finds each one.
			p.Write((uint)bType); p.Write(bType); p.Write(1005u); p.Write(42u); p.Write("Sender"); p.Write("A message longer than fifteen");
			// A status byte of 0 shows as "New", and 3 shows as "[3]".
			p.Write((byte)(bType == 5 ? 0 : 3));
			Rules.WriteDate(p);
			// Type 10 also carries an item ref and an amount, and type 18 carries money; type 5
			// carries neither.
			if (bType == 10) { p.Write((ushort)1005); p.Write((ushort)4); }
			if (bType == 18) p.Write(5000u);
		}
		var pBox = new MessageMgr();
		pBox.GetInfoPacket(Rules.Read(p));

		Assert.Equal(3, pBox.GetCount());
		Assert.Equal(4, pBox.GetMessage(10).m_wAmount);
		Assert.Equal(5000u, pBox.GetMessage(18).m_dwMoney);
		Assert.Equal("2024/5/3/9:7", pBox.GetMessage(5).m_szDateYMDHM);
		Assert.Equal("New", pBox.GetMessage(5).m_szStatus);
		Assert.Equal("[3]", pBox.GetMessage(10).m_szStatus);
		Assert.True(pBox.m_flagNew);
	}

	[Fact]
	public void NoticesAgeOnRepaintOnlyAndLeaveWhenTheirTimeIsOver()
	{
		var pNotices = new NoticeMgr();
		pNotices.AddNotice(0, 1, "short", 0.05f);
		pNotices.AddNotice(3, 2, "long", 10f);
		Event.current.type = EventType.Layout;
		// Layout events do not age notices; both are still there after three of them.
		for (int i = 0; i < 3; i++) pNotices.OnNoticeChatDisplay();
		Assert.Equal(2, pNotices.GetCount());
		Event.current.type = EventType.Repaint;
		pNotices.OnNoticeChatDisplay();
		Assert.Equal(2, pNotices.GetCount());
		// The 0.05 s notice leaves on the second Repaint. The 10 s one stays.
		pNotices.OnNoticeChatDisplay();
		Assert.Equal(1, pNotices.GetCount());
		// An unknown id removes nothing; removal matches the id given as AddNotice's second
		// argument.
		pNotices.RemoveNotice(99);
		Assert.Equal(1, pNotices.GetCount());
		pNotices.RemoveNotice(2);
		Assert.Equal(0, pNotices.GetCount());
	}
}

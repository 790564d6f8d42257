// Stand-in for the game's auth and session servers: the in-memory state and the answers to each request,
// laid out as the client's handlers in src/CharacterObject*.cs read them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	// The stand-in's settings: what a new account starts with, prices and limits, and the failure codes it sends. Items
	// are named by their ref ids in the item table in Resources/XMLData (ItemTemplate).
	sealed partial class Game
	{
		// 1003 armour, 1013 costume (look socket), 1014 weapon stone, 1015 enhance reset, 1016 rename ticket: the status screen's items; 1012 gift box, 1021 lucky pouch: the boxes
		static readonly (ushort Ref, ushort Amount)[] StartSack = { (1001, 1), (1002, 1), (1005, 5), (1010, 3), (1003, 1), (1013, 1), (1014, 2), (1015, 1), (1016, 1), (1012, 1), (1021, 2) };
		// Warehouse slots by grade (IM_UPGRADEWAREHOUSE); grades 1-2 cost gold (cost 30001), 3-4 cash (cost 30003).
		static readonly byte[] WareRows = { 1, 2, 3, 6, 9 };
		static readonly (ushort Id, byte Money, uint Cost)[] Costs = { (30001, 0, 500), (30003, 1, 10), (1, 1, 10), (2, 1, 20), (3, 1, 30) };	// then the naram shortcut of a mission (eCOST_ID)
		const byte MaxEnhance = 5;
		static readonly ushort[] LevelGifts = { 1010, 1005, 1008 };	// a level-up's gift: the elder picks one of three, the brother gets the first
		const int BuffMinutes = 60;	// how long a bought or used buff item lasts
		static readonly ushort[] StartMissions = { 1, 2, 2, 3, 1 };	// mission template ids (2: persuade or threaten, 3: result check); the target is the template's NPC
		const uint StartGold = 1000, StartCash = 10;	// Naram, for an account that starts in the tutorial: what step 8's mission shortcut costs (cost 1)
		// Failure codes sent (the client shows a popup for any non-zero code).
		const byte NoGold = 2, BagFull = 3, NotFound = 3, BadName = 3, NameTaken = 11, HasChar = 21,
			NoCash = 3, CashBagFull = 5, MsgNotExist = 14, AlreadyAdd = 7, NotFriend = 26, NotEnoughMoney = 34, SameName = 49, IsGuild = 50;
	}

	sealed class Item { public uint Id; public ushort Ref, Amount, Look; public byte Enh, Turn; public uint LookId; }
	sealed class Inv { public uint Id, Data1; public byte Type, W, H; public SortedDictionary<byte, Item> Items = new SortedDictionary<byte, Item>(); }
	sealed class Bro { public uint Id; public string Name; public byte Type, Side; public ushort Hp = 100, HpMax = 100, Status, Level = 1; public uint Exp; }	// Side: the angel (1) or devil (2) picked
	sealed class Sched { public uint Id; public ushort Tpl, Remain = Game.SchedTime; public byte Status; public DateTime Start; }
	sealed class Mis { public uint Id, Target; public ushort Tpl; public byte Status, Type = Game.NpcTarget; public string Name = ""; }
	sealed class Msg { public uint Id, Ref, Money; public byte Type, Status; public Account From; public string Text; public DateTime Time = DateTime.Now; public ushort Item, Amount; }
	sealed class Gift { public uint Id; public Account From, To; public ushort Ref; public byte Status; public DateTime Time = DateTime.Now; }
	sealed class Post { public uint Id, Money; public Account From, To; public string Text; public byte Status; public bool Taken; public List<Item> Items = new List<Item>(); public DateTime Time = DateTime.Now; }
	sealed class Cmt { public uint Id, Ref; public byte Type; public Account From; public string Text; public DateTime Time = DateTime.Now; }
	sealed class Guild
	{
		public uint Id; public string Name, Desc, Notice = ""; public Account Master; public DateTime Created = DateTime.Now;
		public List<Account> Members = new List<Account>(), Entries = new List<Account>(); public List<Cmt> Wall = new List<Cmt>();
		public Dictionary<Account, byte> Grades = new Dictionary<Account, byte>();	// members the master gave another grade
	}

	sealed class Account
	{
		public uint Id, Key, Today, Total; public string Login, Elder; public Bro Bro; public bool Activated;
		public long Gold; public uint Cash, Exp = (uint)Game.LevelExp(Game.ElderLevel); public ushort Hp = 100, HpMax = 100, Course, Guide, Title, Level = Game.ElderLevel; public byte Tutorial;	// Level, Exp: the elder's
		public byte[] Opt = { 1, 1, 8, 1, 8, 1, 0 };	// volumes 0..10 (OptionUI)
		// achievement id -> progress; id 0 holds the total points (UIAchievement)
		public Dictionary<ushort, (ulong Value, bool Done, DateTime At)> Achieve = new Dictionary<ushort, (ulong, bool, DateTime)>();
		public List<(uint Id, ushort Ref, DateTime End)> Buffs = new List<(uint, ushort, DateTime)>();	// the brother's positive effects
		public byte[] Gifts = new byte[3];	// level-up gifts not yet taken: [1] the elder's, [2] the brother's
		public List<Inv> Invs = new List<Inv>(); public List<Sched> Scheds = new List<Sched>(); public List<Mis> Missions = new List<Mis>();
		public List<Msg> Msgs = new List<Msg>(); public List<Account> Friends = new List<Account>(); public List<Cmt> Wall = new List<Cmt>();
		public Guild Guild; public bool Online; public DateTime Seen = DateTime.Now;
		public ushort Ap = Game.ApMax, Stage, Wins; public DateTime WinDate = DateTime.Now; public Fight Fight;	// Game.Battle.cs
		public List<Account> Foes = new List<Account>(); public List<RevLog> RevLogs = new List<RevLog>(); public List<Evt> Events = new List<Evt>();
		public ushort Fame, Notoriety; public Dictionary<Account, DateTime> Praised = new Dictionary<Account, DateTime>();	// Game.Social.cs: praise got, attacks won; whom one praised, when
		public Inv Sack => Invs[1];
	}

	// One request being answered: W is the ACK payload; Push frames go out before the ACK, After frames after it,
	// Tell frames to other players' sessions after those.
	sealed class Ctx
	{
		public Conn C; public R R; public W W = new W(); public bool Close;
		public readonly List<(ushort, W)> Push = new List<(ushort, W)>(), After = new List<(ushort, W)>();
		public readonly List<(Account, ushort, W)> Others = new List<(Account, ushort, W)>();
		public Account A => C.Acc;
		public W Also(ushort id) { var w = new W(); Push.Add((id, w)); return w; }
		public W Tell(Account a, ushort id) { var w = new W(); if (a.Online) Others.Add((a, id, w)); return w; }	// to a player signed in
	}

	sealed partial class Game
	{
		readonly StandInServer srv;
		readonly Dictionary<string, Action<Ctx>> H;
		readonly List<Account> accounts = new List<Account>();
		readonly Dictionary<Conn, Account> signing = new Dictionary<Conn, Account>();	// auth connection -> account signed in on it
		readonly List<Gift> gifts = new List<Gift>();
		readonly List<Post> posts = new List<Post>();
		readonly List<Guild> guilds = new List<Guild>();
		readonly Dictionary<ushort, Guild> maps = new Dictionary<ushort, Guild>();
		uint next = 1000;

		uint Next() => ++next;

		public bool Handle(Conn c, ushort id, R r)
		{
			if (!Ids.Req.TryGetValue(id, out string name)) { srv.Say($"{c.Name}: unknown request {id}, no answer"); return true; }
			var x = new Ctx { C = c, R = r };
			lock (this)
			{
				try
				{
					if (H.TryGetValue(name, out var h)) h(x); else { srv.Say($"{c.Name}: {name} has no handler, answering result 1"); x.W.U8(1); }
				}
				catch (Exception e)
				{
					srv.Say($"{c.Name}: {name} failed ({e.GetType().Name}: {e.Message}), answering result 1");
					x.W = new W().U8(1); x.Push.Clear(); x.After.Clear();
				}
			}
			foreach (var (pid, pw) in x.Push) c.Send(pid, pw);
			c.Send((ushort)(id + 1), x.W);
			foreach (var (pid, pw) in x.After) c.Send(pid, pw);
			foreach (var (oa, oid, ow) in x.Others) srv.Push(oa.Login, oid, ow);
			return !x.Close;
		}

		public void Gone(Conn c)
		{
			lock (this) { signing.Remove(c); if (c.Acc != null) { c.Acc.Online = false; c.Acc.Seen = DateTime.Now; } }
		}

		Account Login(string name)
		{
			var a = accounts.Find(p => p.Login == name);
			if (a != null) return a;
			a = new Account { Id = Next(), Key = Next(), Login = name, Elder = name, Gold = StartGold, Cash = srv.FirstTutorialStep < 10 ? StartCash : 0, Tutorial = srv.FirstTutorialStep,
				Guide = (ushort)(srv.FirstTutorialStep >= 10 ? 8 : 0) };	// guide missions 1-8 are the tutorial's
			a.Invs.Add(NewInv(1, 12, 1, 0));	// elder equipment (slot = template m_bPos, up to 11)
			a.Invs.Add(NewInv(2, 6, 6, 0));	// sack
			a.Invs.Add(NewInv(3, 3, WareRows[0], 0));	// warehouse (Data1 = grade)
			foreach (var (r, n) in StartSack) Add(a.Sack, r, n);
			accounts.Add(a);
			return a;
		}

		Inv NewInv(byte type, byte w, byte h, uint data1) => new Inv { Id = Next(), Type = type, W = w, H = h, Data1 = data1 };

		// Type is the template type (1-11 equipment, 50 recovery, 51 service, 100 lottery) and fixes the stat block sent;
		// Price is gold (cash for a cash item).
		static (ushort Ref, byte Type, uint Price) Tpl(ushort r)
		{
			var t = Tables.Row("ItemTemplate", r);
			return t == null ? (r, (byte)0, 100u) : (r, (byte)t.Num("m_bType"), (uint)t.Num("m_dwCost"));	// unknown ref: sent without the detail block
		}

		// The item's m_wData (0 power or HP, 1 AP, 2 str, 4 con, 6 dex, 8 int, 10 cha, 12 critical or block rate): each
		// enhance adds 2 power; each stat change turns the five stats one place on.
		static long[] Data(Item it)
		{
			var d = Tables.Row("ItemTemplate", it.Ref).Nums("m_wData");
			if (d.Length == 0) d = new long[22];
			int[] k = { 2, 6, 8, 4, 10 }; var v = k.Select(i => d[i]).ToArray();
			for (int i = 0; i < 5; i++) d[k[(i + it.Turn) % 5]] = v[i];
			d[0] += 2 * it.Enh;
			return d;
		}

		static bool IsBuff(ushort r) => Tpl(r).Type == 51 || Tpl(r).Type == 50 && Tables.Row("ItemTemplate", r).Num("m_bKind") == 3;	// a service, a buff potion

		Item Add(Inv inv, ushort r, ushort amount)
		{
			for (byte p = 0; p < inv.W * inv.H; p++)
				if (!inv.Items.ContainsKey(p)) return inv.Items[p] = new Item { Id = Next(), Ref = r, Amount = amount };
			return null;
		}

		// Inventory.GetFullItemInfoPacket: u16 count, count x {u8 slot, u16 ref, ITEM}.
		static W ItemList(W w, Inv inv)
		{
			w.U16(inv.Items.Count);
			foreach (var kv in inv.Items) ItemRec(w.U8(kv.Key).U16(kv.Value.Ref), kv.Value);
			return w;
		}

		// The equipment an elder (bro false) or his brother wears; null without that account or brother.
		static Inv Worn(Account a, bool bro) => a == null || bro && a.Bro == null ? null : a.Invs.Find(i => i.Type == 1 && i.Data1 == (bro ? a.Bro.Id : 0));

		static byte PosOf(Inv inv, Item it) => inv.Items.First(kv => kv.Value == it).Key;

		Account Find(uint id, string name = null) =>
			accounts.Find(a => id != 0 && (a.Id == id || a.Bro?.Id == id)) ??
			(string.IsNullOrEmpty(name) ? null : accounts.Find(a => a.Elder == name || a.Bro?.Name == name || a.Login == name));

		// ---- records, as the client's GetInfoPacket methods read them ----

		// Item.GetInfoPacket: detail block only for ref ids in the table (its layout depends on the template type).
		static W ItemRec(W w, Item it)
		{
			w.U32(it.Id).U16(it.Amount);
			var t = Tpl(it.Ref);
			if (t.Type == 0) return w.U8(0);
			w.U8(1).U8(0).U32(t.Price);
			if (t.Type > 11) return w;
			w.U8(0).U16(it.Look).U32(it.LookId);	// sockets: count, look socket
			var d = Data(it);
			w.U8(0).U8(it.Enh);	// grade, enhance
			for (int i = 0; i <= 12; i += 2) w.U16((int)d[i]);
			w.U16(it.Enh).U16(MaxEnhance);	// enhance count / maximum
			return t.Type == 1 || t.Type == 2 || t.Type == 4 || t.Type == 5 ? w.U16(0) : w;
		}

		void NewItemPush(Ctx x, Inv inv, Item it) =>
			ItemRec(x.Also(Ids.NEWADDITEM).U8(0).U8(2).U32(0).U32(inv.Id).U8(PosOf(inv, it)).U16(it.Ref), it);

		static void MoneyPush(Ctx x, long paid) => x.Also(Ids.MONEYNEW).U8(1).U32(0).U8(100).U32(Math.Abs(paid)).U64((ulong)x.A.Gold);

		// The EXP a level starts at (the EXP bar spans 10 x level; no table of the game holds it).
		internal static long LevelExp(int level) => 5L * level * (level - 1);

		// A character's str, dex, int, con, cha, attack, defence, block and critical rate: the stand-in's base, plus what it
		// wears (weapons add attack and critical rate, armour defence and block rate).
		static int[] Stats(Account a, bool elder)
		{
			int[] s = { 10, 10, 10, 10, 10, elder ? 30 : 10, 10, 0, 0 };
			foreach (var it in a.Invs.Find(i => i.Type == 1 && i.Data1 == (elder ? 0 : a.Bro.Id)).Items.Values.Where(i => Tpl(i.Ref).Type <= 9))
			{
				var d = Data(it); bool weapon = Tpl(it.Ref).Type == 1;
				s[0] += (int)d[2]; s[1] += (int)d[6]; s[2] += (int)d[8]; s[3] += (int)d[4]; s[4] += (int)d[10];
				s[weapon ? 5 : 6] += (int)d[0]; s[weapon ? 8 : 7] += (int)d[12];
			}
			return s;
		}

		// GOIp (the elder) or BOIp (the brother): level, stats, HP, (AP,) gold, EXP, power, the level's EXP span (, fame).
		static W Powers(W w, Account a, bool elder)
		{
			int[] s = Stats(a, elder); var b = a.Bro; int level = elder ? a.Level : b.Level;
			w.U16(level).U16(s[0]).U16(s[1]).U16(s[2]).U16(s[3]).U16(s[4]);
			if (elder) w.U16(a.Hp).U16(a.HpMax).U16(a.Ap).U16(ApMax).U32(a.Gold).U64(a.Exp).U16(s[5]).U16(s[6]).U16(a.Notoriety).U16(0).U16(s[7]).U16(s[8]);
			else w.U16(b.Hp).U16(b.HpMax).U32(0).U64(b.Exp).U16(s[5]).U16(s[6]).U16(s[7]).U16(s[8]);
			w.U64((ulong)LevelExp(level)).U64((ulong)LevelExp(level + 1));
			return elder ? w.U16(a.Fame) : w;
		}

		// The head of IF_OBJECTEXP, IF_OBJECTPOWER and IF_LEVELUP: 1 and the elder's id, or 2 and the brother's.
		static W Head(W w, Account a, bool elder) => w.U8(elder ? 1 : 2).U32(elder ? a.Id : a.Bro.Id);

		W Goi(W w, Account a) => Powers(w.U32(a.Id).U8(1).Str(a.Elder), a, true).U16(0).U16(0).U32(Rank(a));

		W GoiShort(W w, Account a) =>
			w.U32(a.Id).U8(1).Str(a.Elder).U16(a.Level).U16(a.Hp).U16(a.HpMax).U16(10).U16(10).U16(0).U16(0).U16(a.Notoriety).U16(0).U16(a.Fame).U16(0).U16(0).U32(Rank(a));

		static W Boi(W w, Account a)
		{
			var b = a.Bro; int[] s = Stats(a, false);
			return w.U32(b.Id).U8(0).Str(b.Name).U8(b.Type).U16(b.Level).U16(s[0]).U16(s[1]).U16(s[2]).U16(s[3]).U16(s[4]).U16(b.Hp).U16(b.HpMax)
				.U32(0).U64(b.Exp).U16(50).U16(0).U16(10).U16(0).U16(0).U8(b.Side).U16(b.Status).U16(s[5]).U16(s[6]).U16(s[7]).U16(s[8])
				.U64((ulong)LevelExp(b.Level)).U64((ulong)LevelExp(b.Level + 1)).U32(a.Guild?.Id ?? 0).U16(a.Title).U32(a.Today).U32(a.Total);
		}

		// PEMGR: the brother's buffs still running, each u32 id, u32 effect code (the item), u8 type (0: the client's
		// generic buff), u32 minutes left.
		static W Buffs(W w, Account a)
		{
			a?.Buffs.RemoveAll(e => e.End <= DateTime.Now);
			w.U16(a?.Buffs.Count ?? 0);
			a?.Buffs.ForEach(e => w.U32(e.Id).U32(e.Ref).U8(0).U32((uint)Math.Ceiling((e.End - DateTime.Now).TotalMinutes)));
			return w;
		}

		// A buff item bought or used: a new buff for the brother (BT_POSITIVEEFFECT_ACK event 1: add).
		void Buff(Ctx x, ushort r, int n)
		{
			var a = x.A; uint id = Next();
			a.Buffs.Add((id, r, DateTime.Now.AddMinutes(BuffMinutes * n)));
			x.Also(POSITIVEEFFECT).U8(0).U8(2).U32(a.Bro.Id).U8(1).U32(id).U32(r).U8(0).U32(BuffMinutes * n);
		}

		static W BoiShort(W w, Account a)
		{
			var b = a.Bro ?? new Bro { Name = "" };
			return w.U32(b.Id).U8(0).Str(b.Name).U8(b.Type).U16(b.Level).U16(b.Hp).U16(b.HpMax).U16(b.Status).U16(10).U16(10).U16(0).U16(0)
				.U32(a.Guild?.Id ?? 0).U16(a.Title).U32(a.Today).U32(a.Total);
		}

		static W InvRec(W w, Inv i) => w.U32(i.Id).U8(i.Type).U8(0).U8(i.W).U8(i.H).U8(0).U32(i.Data1);

		// UserInfo: the ranking's points are the elder's EXP
		W User(W w, Account a, int rank) =>
			w.U32(a.Id).Str(a.Elder).U16(a.Level).U16(a.Fame).U16(a.Notoriety).U16((int)Math.Min(a.Exp, ushort.MaxValue)).U8(a.Online ? 1 : 0).U32(rank).U16(a.Title);

		// ---- the answers, one small handler per request family; any request not listed gets result 1 ----
		public Game(StandInServer srv)
		{
			this.srv = srv;
			H = new Dictionary<string, Action<Ctx>>
			{
				// auth server
				["AU_VERSION"] = x => x.W.U8(0).U32(0).U8(0),
				["AU_LOGINGPLUS"] = x =>
				{
					var a = signing[x.C] = Login(x.R.Xor());
					x.W.U8(srv.AskActivation && !a.Activated ? 100 : 0).U32(a.Key).U32(a.Id).Str(a.Login);
				},
				["AU_ACTIVATE"] = x =>
				{
					bool ok = signing.TryGetValue(x.C, out var a) && x.R.Str() == srv.ActivationCode;
					if (ok) a.Activated = true;
					x.W.U8(ok ? 0 : 1);	// 1: wrong code, the client shows the code view again
				},
				["AU_WORLDINFOLIST"] = x =>
				{
					x.W.U8(2);
					for (int i = 1; i <= 2; i++)
						x.W.U8(i).Str("World " + i).U16(0).U8(0).U16(0).U8(1).Str("127.0.0.1").Str("127.0.0.1").U16(srv.SessionPort).U8(1).U16(i);
					x.W.U8(0);	// network byte, read only by OsType 3
				},
				["AU_GAMESERVER"] = x => x.W.U8(0).U8(0).U16(x.R.U8()).Str("127.0.0.1").U16(srv.SessionPort),
				["AU_PING"] = x => { },
				// session server: login chain
				["MY_LOGIN"] = x =>
				{
					uint key = x.R.U32(), id = x.R.U32();
					var a = accounts.Find(p => p.Id == id && p.Key == key);
					if (a == null) { x.W.U8(1); return; }
					x.C.Acc = a; a.Online = true; x.W.U8(0);
				},
				["MY_LOGOUT"] = x => x.Close = true,
				["MY_MYINFO"] = x => { x.A.Ap = ApMax; Goi(x.W.U8(0), x.A).U8(1).U8(0).U8(x.A.Opt[5]).U8(1).U32(x.A.Cash).U8(x.A.Tutorial); },	// AP full again at each login
				["MY_NEWOPTIONINFO"] = x => { x.W.U8(0); foreach (byte b in x.A.Opt) x.W.U8(b); },
				["MY_UPDATENEWOPTION"] = x => { x.W.U8(0); for (int i = 0; i < 7; i++) x.W.U8(x.A.Opt[i] = x.R.U8()); },
				["MY_CHARLIST"] = x => { x.W.U8(0).U8(x.A.Bro != null ? 1 : 0); if (x.A.Bro != null) Boi(x.W, x.A); },
				["MY_NEWCHAR"] = x => NewChar(x, x.R.U8(), x.R.Str().Trim(), x.R.Str().Trim()),
				["MY_CHARINFO"] = x => { uint id = x.R.U32(); if (x.A.Bro?.Id == id) Boi(x.W.U8(0), x.A); else x.W.U8(1); },
				["IF_INVENTORYINFOLIST"] = x => { x.W.U8(x.A.Invs.Count); x.A.Invs.ForEach(i => InvRec(x.W, i)); },
				["IM_INVENTORYITEMLIST"] = x =>
				{
					uint id = x.R.U32();
					var inv = x.A.Invs.Find(i => i.Id == id);
					if (inv == null) { x.W.U8(1).U32(id); return; }
					ItemList(x.W.U8(0).U32(id), inv);
				},
				["IF_POSITIVEEFFECTLIST"] = x => Buffs(x.W.U16(0), x.A),	// the elder's (none), the brother's
				["IF_OBJECTPOSITIVEEFFECT"] = x => { byte t = x.R.U8(); uint id = x.R.U32(); Buffs(x.W.U8(t).U32(id), Find(id)); },
				["IF_COSTINFOLIST"] = x => { x.W.U16(Costs.Length); foreach (var c in Costs) x.W.U16(c.Id).U8(c.Money).U32(c.Cost); },
				["MY_DATALOAD"] = x => x.W.U8(0),
				["AU_STARTGAME"] = x => x.W.U8(0),
				["IF_VERSIONOPTION"] = x => x.W.U32(x.R.U32()).U32(0),
				["IF_GUIDEMISSION"] = x => x.W.U8(0).U16(x.A.Guide),
				// the pick is kept on the brother and his status pushed after the answer (the home screen takes his side from it)
				["IF_SELECTANGELDEVIL"] = x => { x.W.U8(0).U8(x.A.Bro.Side = x.R.U8()); BroStatus(After(x, BROTHERSTATUS), x.A.Bro); },
				["MY_UPDATETUTORIALNEW"] = Tutorial,
				["MY_UPDATETITLEINFO"] = x =>
				{
					ushort t = x.R.U16();	// 0 takes the title off; only a completed achievement's title can be worn
					bool ok = t == 0 || x.A.Achieve.TryGetValue(t, out var v) && v.Done;
					x.W.U8(ok ? 0 : 1).U16(ok ? x.A.Title = t : x.A.Title);
				},
				["MY_ACHIEVEMENTLIST"] = x => { x.W.U16(x.A.Achieve.Count); foreach (var kv in x.A.Achieve) x.W.U16(kv.Key).U64(kv.Value.Value).U8(kv.Value.Done ? 1 : 0); },
				["MY_ACHIEVEMENTDETAIL"] = x =>
				{
					ushort id = x.R.U16(); x.A.Achieve.TryGetValue(id, out var v);
					x.W.U16(id).U64(v.Value).U8(v.Done ? 1 : 0).T6(v.At == default ? DateTime.Now : v.At);
				},
				// a heal costs the HP it adds in gold, a level-1 brother's nothing (as the popups price it); gold short: 2
				["IF_OBJECTLIFE"] = x =>
				{
					byte type = x.R.U8(); uint id = x.R.U32(); ushort hp = x.R.U16();
					var a = x.A; var b = type == 1 ? null : a.Bro;
					if (type != 1 && b?.Id != id) { x.W.U8(type).U32(id).U16(hp).U16(Math.Max(hp, (ushort)1)).U8(0); return; }
					ushort cur = b?.Hp ?? a.Hp, max = b?.HpMax ?? a.HpMax, to = Math.Min(hp, max);
					uint cost = b?.Level == 1 || to < cur ? 0u : (uint)(to - cur);
					if (cost > 0 && !Pay(x, cost)) { x.W.U8(type).U32(id).U16(cur).U16(max).U8(2); return; }	// OR_NOT_ENOUGH_DEPOSIT
					if (b == null) a.Hp = to; else b.Hp = to;
					x.W.U8(type).U32(id).U16(to).U16(max).U8(0);
				},
			};
			Items();
			Play();
			Social();
			Battle();
			Shop();
		}

		void NewChar(Ctx x, byte type, string name, string elder)
		{
			byte r = name == "" || elder == "" ? BadName
				: x.A.Bro != null ? HasChar
				: accounts.Exists(a => a.Bro != null && (a.Bro.Name == name || a.Elder == elder)) ? NameTaken : (byte)0;
			x.W.U8(r).Str(x.A.Login).Str(elder);	// the client takes this name for its own object (the elder), as MY_MYINFO
			if (r != 0) return;
			var acc = x.A;
			acc.Elder = elder;
			acc.Bro = new Bro { Id = Next(), Name = name, Type = type };
			acc.Invs.Add(NewInv(1, 12, 1, acc.Bro.Id));	// brother equipment
			acc.Invs.Add(NewInv(2, 6, 2, acc.Bro.Id));	// brother sack
			foreach (ushort t in StartMissions) acc.Missions.Add(new Mis { Id = MisId(acc), Tpl = t, Target = (uint)Tables.Row("MissionTemplate", t).Num("m_wNpcType") });
			Rivals(x, acc);
		}

		void Tutorial(Ctx x)
		{
			byte step = x.R.U8();
			// a finished tutorial is not gone back into: result 10 with step 10 (CharacterObject.PlayerStateHandlers.cs)
			if (x.A.Tutorial >= 10 && step < 10) { x.W.U8(10).U8(10); return; }
			x.A.Tutorial = step;
			x.W.U8(0).U8(step);
			if ((step == 2 || step == 7) && x.A.Missions.Count > 0) MisRec(x.W, x.A.Missions[0]);
		}

		// ---- shop, inventory, equipment, warehouse ----
		void Items()
		{
			H["EC_BUYITEM"] = x => Buy(x, x.R.U32(), x.R.U16(), Math.Max(x.R.U16(), (ushort)1), false);
			H["EC_BUYCASHITEM"] = x => Buy(x, x.R.U32(), x.R.U16(), 1, true);
			H["EC_SELLITEM"] = x =>
			{
				uint invId = x.R.U32(); byte pos = x.R.U8(); uint itemId = x.R.U32();
				var inv = x.A.Invs.Find(i => i.Id == invId);
				if (inv == null || !inv.Items.TryGetValue(pos, out var it) || it.Id != itemId) { x.W.U8(1).U32(invId).U32(x.A.Cash).U8(pos); return; }
				inv.Items.Remove(pos);
				long gain = SellCost(it);
				x.A.Gold += gain;
				MoneyPush(x, gain);
				x.W.U8(0).U32(invId).U32(x.A.Cash).U8(pos);
			};
			H["IM_MOVEITEM"] = x =>
			{
				uint src = x.R.U32(); x.R.U32(); byte sp = x.R.U8(); uint dst = x.R.U32(); byte dp = x.R.U8();
				Inv a = x.A.Invs.Find(i => i.Id == src), b = x.A.Invs.Find(i => i.Id == dst);
				byte r = a == null || b == null || !a.Items.ContainsKey(sp) ? (byte)3 : dp >= b.W * b.H || b.Items.ContainsKey(dp) ? (byte)8 : (byte)0;
				if (r == 0) { b.Items[dp] = a.Items[sp]; a.Items.Remove(sp); WearerPowerPush(x, a, b); }
				x.W.U8(r).U32(src).U32(dst).U8(sp).U32(dst).U8(dp);
			};
			H["IM_CHANGEITEM"] = x =>
			{
				uint src = x.R.U32(); x.R.U32(); byte sp = x.R.U8(); uint dst = x.R.U32(); x.R.U32(); byte dp = x.R.U8();
				Inv a = x.A.Invs.Find(i => i.Id == src), b = x.A.Invs.Find(i => i.Id == dst);
				bool ok = a != null && b != null && a.Items.ContainsKey(sp) && b.Items.ContainsKey(dp);
				if (ok) { (a.Items[sp], b.Items[dp]) = (b.Items[dp], a.Items[sp]); WearerPowerPush(x, a, b); }
				x.W.U8(ok ? 0 : 4).U32(src).U32(dst).U8(sp).U32(dst).U32(0).U8(dp);
			};
			H["IM_DELITEM"] = x =>
			{
				uint invId = x.R.U32(), itemId = x.R.U32(); byte pos = x.R.U8();
				var inv = x.A.Invs.Find(i => i.Id == invId);
				bool ok = inv != null && inv.Items.TryGetValue(pos, out var it) && it.Id == itemId && inv.Items.Remove(pos);
				x.W.U8(ok ? 0 : 1).U32(invId).U32(itemId).U8(pos).U32(0);
			};
			H["IM_USEITEM"] = x => UseItem(x, false);
			H["IM_USECASHITEM"] = x => UseItem(x, true);
			H["IM_UPGRADEWAREHOUSE"] = x =>
			{
				var a = x.A; var ware = a.Invs.Find(i => i.Type == 3); byte g = x.R.U8();
				if (ware == null || g != ware.Data1 + 1 || g >= WareRows.Length) { x.W.U8(1); return; }	// FAIL
				bool cash = g > 2; uint cost = Costs[cash ? 1 : 0].Cost;
				if (cash ? a.Cash < cost : a.Gold < cost) { x.W.U8(cash ? 6 : 5); return; }	// FAIL_CASHPOINT / FAIL_GOLD
				if (cash) { a.Cash -= cost; x.Also(Ids.CASHINFO).U32(a.Cash); } else { a.Gold -= cost; MoneyPush(x, cost); }
				ware.H = WareRows[g]; ware.Data1 = g;
				InvRec(x.Also(Ids.INVENTORYINFO), ware);	// the client takes the new size from IF_INVENTORYINFO
				x.W.U8(0).U8(g);
			};
			// enhance (IM_UPGRADEITEM, always succeeds) and its reset work on sack items; the materials are used up
			H["IM_UPGRADEITEM"] = x =>
			{
				uint target = x.R.U32(), src = x.R.U32(); x.R.U8(); uint sub = x.R.U32();
				var it = FindItem(x.A.Sack, target); var stone = FindItem(x.A.Sack, src);
				if (it == null || stone == null || Tpl(stone.Ref).Type != 100) { x.W.U8(it == null ? 3 : 10).U8(0); return; }
				if (it.Enh >= MaxEnhance) { x.W.U8(0x21).U8(0); return; }
				if (!Pay(x, Tpl(it.Ref).Price)) { x.W.U8(0x1f).U8(0); return; }
				UseUp(x, x.A.Sack, stone); if (sub != 0) UseUp(x, x.A.Sack, FindItem(x.A.Sack, sub));
				it.Enh++;
				ItemRec(x.W.U8(0).U8(1).U32(it.Id), it);
			};
			H["IM_UPGRADEITEMRESET"] = x =>
			{
				uint target = x.R.U32(), src = x.R.U32();
				var it = FindItem(x.A.Sack, target); var scroll = FindItem(x.A.Sack, src);
				if (it == null || scroll == null || Tpl(scroll.Ref).Type != 150) { x.W.U8(it == null ? 3 : 0x1d); return; }
				if (!Pay(x, Tpl(it.Ref).Price)) { x.W.U8(0x1f); return; }
				UseUp(x, x.A.Sack, scroll);
				it.Enh = 0;
				ItemRec(x.W.U8(0).U32(it.Id), it);
			};
			// look sockets: a costume from the sack goes onto an item the brother wears
			H["IM_ADDSOCKET"] = x =>
			{
				uint target = x.R.U32(), src = x.R.U32();
				var eq = x.A.Invs.Find(i => i.Type == 1 && x.A.Bro != null && i.Data1 == x.A.Bro.Id);
				var it = eq == null ? null : FindItem(eq, target); var costume = FindItem(x.A.Sack, src);
				if (it == null || costume == null) { x.W.U8(2); return; }
				if (it.LookId != 0) { x.W.U8(3); return; }
				UseUp(x, x.A.Sack, costume);
				it.Look = costume.Ref; it.LookId = costume.Id;
				ItemRec(x.W.U8(0).U32(it.Id), it);
			};
			H["IM_RESETSOCKET"] = x =>
			{
				uint target = x.R.U32();
				var it = x.A.Invs.Where(i => i.Type == 1).Select(i => FindItem(i, target)).FirstOrDefault(i => i != null);
				if (it == null || it.LookId == 0) { x.W.U8(2); return; }
				it.Look = 0; it.LookId = 0;
				ItemRec(x.W.U8(0).U32(it.Id), it);
			};
			H["IM_OBJECTINVENTORYITEMLIST"] = x =>	// another player's worn items: owner type 1 his brother's, 0 his elder's
			{
				bool bro = x.R.U8() == 1; uint id = x.R.U32(); var inv = Worn(Find(id), bro);
				if (inv == null) x.W.U8(1).U32(id).U32(0).U16(0); else ItemList(x.W.U8(0).U32(id).U32(inv.W * inv.H), inv);
			};
			// a stat scroll (type 150 kind 30) turns a sack item's stats one place on; 3 no such item, 4 no scroll at that
			// place, 2 not a stat scroll or not equipment
			H["IM_ITEMSTATCHANGE"] = x =>
			{
				uint target = x.R.U32(), src = x.R.U32(); byte pos = x.R.U8();
				var sack = x.A.Sack; var it = FindItem(sack, target); var s = sack.Items.GetValueOrDefault(pos); var t = Tables.Row("ItemTemplate", s?.Ref ?? 0);
				byte r = it == null ? (byte)3 : s?.Id != src ? (byte)4 : t.Num("m_bType") != 150 || t.Num("m_bKind") != 30 || Tpl(it.Ref).Type > 11 ? (byte)2 : (byte)0;
				if (r != 0) { x.W.U8(r); return; }
				UseUp(x, sack, s); it.Turn++;
				ItemRec(x.W.U8(0).U32(it.Id), it);
			};
		}

		void Buy(Ctx x, uint invId, ushort r, ushort amount, bool cash)
		{
			var a = x.A;
			var inv = a.Invs.Find(i => i.Id == invId && i.Type != 1) ?? a.Sack;
			long price = Tpl(r).Price * (long)amount;
			byte res = (cash ? a.Cash : a.Gold) < price ? (cash ? NoCash : NoGold) : inv.Items.Count >= inv.W * inv.H ? (cash ? CashBagFull : BagFull) : (byte)0;
			if (res == 0)
			{
				if (cash) { a.Cash -= (uint)price; x.Also(Ids.CASHINFO).U32(a.Cash); }
				else { a.Gold -= price; MoneyPush(x, price); }
				if (IsBuff(r)) Buff(x, r, amount); else NewItemPush(x, inv, Add(inv, r, amount));	// a buff starts at once
				Progress(x, ItemsBought, amount);
			}
			x.W.U8(res).U16(r).U16(amount);
		}

		void UseItem(Ctx x, bool cash)
		{
			uint invId = x.R.U32(), itemId = x.R.U32(); x.R.U8();
			var inv = x.A.Invs.Find(i => i.Id == invId);
			var it = inv?.Items.Values.FirstOrDefault(i => i.Id == itemId);
			if (it == null) { x.W.U8(7).U32(invId).U32(itemId).U16(0); return; }
			long heal = Data(it)[0], ap = Data(it)[1];	// what a recovery item restores
			if (!cash && Tpl(it.Ref).Type == 50 && heal > 0)
			{
				// IM_USEITEM names its target (1 elder, 2 brother); the HP comes back as IF_OBJECTLIFE before the answer
				byte t = x.R.U8(); var b = x.A.Bro;
				if (t == 1) x.Also(Ids.OBJECTLIFE).U8(1).U32(x.A.Id).U16(x.A.Hp = (ushort)Math.Min(x.A.Hp + heal, x.A.HpMax)).U16(x.A.HpMax).U8(0);
				else if (b != null) x.Also(Ids.OBJECTLIFE).U8(t).U32(b.Id).U16(b.Hp = (ushort)Math.Min(b.Hp + heal, b.HpMax)).U16(b.HpMax).U8(0);
			}
			if (!cash && Tpl(it.Ref).Type == 50 && ap > 0)
			{
				ushort n = (ushort)Math.Min(ap, ApMax - x.A.Ap);	// the elder's AP back (MY_CHANGEAPINFO type 1: recovered)
				x.Also(CHANGEAPINFO).U8(0).U8(1).U16(n).U16(x.A.Ap += n).U16(ApMax);
			}
			if (IsBuff(it.Ref)) Buff(x, it.Ref, 1);
			if (cash && x.R.Size > 9)
			{
				// MY_MYCHANGENAME rides on IM_USECASHITEM: u32, u32, u8, then elder and brother names; an empty name is refused
				// and the ticket kept.
				string elder = x.R.Str().Trim(), bro = x.R.Str().Trim();
				if (elder == "" || bro == "" || x.A.Bro == null) { x.Also(Ids.MYCHANGENAME).U8(BadName); x.W.U8(0x1f).U32(invId).U32(itemId).U16(it.Amount); return; }
				x.A.Elder = elder; x.A.Bro.Name = bro; x.Also(Ids.MYCHANGENAME).U8(0).Str(elder).Str(bro);
			}
			x.W.U8(0).U32(invId).U32(itemId).U16(--it.Amount);
			// a used-up item leaves the bag with IM_DELITEM after the answer (the answer's handler still looks the item up)
			if (it.Amount == 0) { byte p = PosOf(inv, it); inv.Items.Remove(p); After(x, Ids.DELITEM).U8(0).U32(invId).U32(itemId).U8(p).U32(0); }
			OpenBox(x, inv, it);
		}

		// A move or swap that touched an equipment inventory changes its wearer's stats: IF_OBJECTPOWER after the answer.
		static void WearerPowerPush(Ctx x, params Inv[] invs)
		{
			foreach (var i in invs.Where(i => i.Type == 1).Distinct()) Powers(Head(After(x, OBJECTPOWER), x.A, i.Data1 == 0), x.A, i.Data1 == 0);
		}

		// Gold an enhance or its reset costs: the item's price (the popup shows Item.m_dwCost).
		static bool Pay(Ctx x, uint gold)
		{
			if (x.A.Gold < gold) return false;
			x.A.Gold -= gold; MoneyPush(x, gold); return true;
		}

		static Item FindItem(Inv inv, uint id) => inv.Items.Values.FirstOrDefault(i => i.Id == id);

		// A material used up: one off the stack (IM_ITEMAMOUNT) or the item gone (IM_DELITEM), pushed before the answer.
		static void UseUp(Ctx x, Inv inv, Item it)
		{
			if (it == null) return;
			if (--it.Amount > 0) { x.Also(Ids.ITEMAMOUNT).U32(inv.Id).U32(it.Id).U16(it.Amount); return; }
			byte pos = PosOf(inv, it); inv.Items.Remove(pos);
			x.Also(Ids.DELITEM).U8(0).U32(inv.Id).U32(it.Id).U8(pos).U32(0);
		}

		// ---- level-up gifts: one waits for each level-up (1 none waiting, 3 no room in the sack) ----
		void Play()
		{
			H["IF_LEVELUPGIFT"] = x =>
			{
				byte t = x.R.U8(), c = x.R.U8(); var a = x.A; Item it = null;
				byte r = a.Gifts[t] == 0 ? (byte)1 : (it = Add(a.Sack, LevelGifts[t == 1 ? Math.Clamp(c - 1, 0, 2) : 0], 1)) == null ? (byte)3 : (byte)0;
				if (r == 0) { a.Gifts[t]--; NewItemPush(x, a.Sack, it); }
				x.W.U8(r).U8(t);
				if (t == 1) x.W.U32(it?.Id ?? 0); else x.W.U16(it?.Ref ?? 0);	// the elder's gift by its sack item, the brother's by its ref
			};
		}

		// Achievements count what their row's m_wAchievementType names; progress is pushed (MY_UPDATEACHIEVEMENT), a
		// completion with the new point total (MY_ACHIEVEMENTCOMPLETE: the achievement, then id 0).
		internal const ushort BattlesWon = 1, ItemsBought = 2;
		internal const ushort UPDATEACHIEVEMENT = 8525, ACHIEVEMENTCOMPLETE = 8523;

		static W AchRec(W w, (ulong Value, bool Done, DateTime At) v) => w.U64(v.Value).U8(v.Done ? 1 : 0).T6(v.At);

		static void Progress(Ctx x, ushort type, ulong n)
		{
			var got = x.A.Achieve;
			foreach (var (id, row) in Tables.Rows("AchievementTemplate").Where(kv => kv.Value.Num("m_wAchievementType") == type))
			{
				got.TryGetValue(id, out var v);
				if (v.Done) continue;
				ulong goal = (ulong)row.Num("m_biCompleteValue");
				got[id] = v = (Math.Min(v.Value + n, goal), v.Value + n >= goal, DateTime.Now);
				if (!v.Done) { AchRec(x.Also(UPDATEACHIEVEMENT).U16(id), v); continue; }
				var p = got.GetValueOrDefault((ushort)0);
				got[0] = p = (p.Value + (ulong)row.Num("m_dwAchievementPoint"), true, DateTime.Now);
				AchRec(AchRec(x.Also(ACHIEVEMENTCOMPLETE).U16(id), v).U16(0), p);
			}
		}
	}
}

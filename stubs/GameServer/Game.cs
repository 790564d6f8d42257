// Stand-in for the game's auth and session servers: the in-memory state and the answers to each request,
// laid out as the client's handlers in src/CharacterObject*.cs read them (ref/protocol.md 3).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	// Item ref ids the server hands out; align them with the item table in Resources/XMLData.
	// Type is the template type (1-11 equipment, 50 recovery, 51 service, 100 lottery) and fixes the stat block sent;
	// Price is gold (cash for type 51).
	sealed partial class Game
	{
		static readonly (ushort Ref, byte Type, uint Price)[] ItemTable =
		{
			(1001, 1, 100), (1002, 2, 120), (1003, 4, 110), (1004, 10, 5000), (1005, 50, 20),
			(1006, 11, 300), (1007, 5, 800), (1008, 51, 10), (1009, 100, 50), (1010, 50, 40),
		};
		static readonly (ushort Ref, ushort Amount)[] StartSack = { (1001, 1), (1002, 1), (1005, 5), (1010, 3) };
		static readonly ushort[] StartMissions = { 1, 2 };	// mission template ids; their target is NPC template MissionNpc
		const ushort MissionNpc = 1;
		// Mission.m_bTargetType: 1 = CONST.eMISISON_TARGETTYPE.MTT_MONSTER (a battle loads for it); every type but
		// MISSION_TARGET.NPC (3) carries the target name on the wire.
		const byte MissionTarget = 1;
		const uint StartGold = 1000, StartCash = 0;
		const byte TutorialDone = 10;	// MY_MYINFO: a step under 10 starts the tutorial
		// Failure codes sent (the client shows a popup for any non-zero code).
		const byte NoGold = 2, BagFull = 3, NotFound = 3, BadName = 3, NameTaken = 11, HasChar = 21,
			MsgNotExist = 14, AlreadyAdd = 7, NotFriend = 26, NotEnoughMoney = 34, SameName = 49, IsGuild = 50, StoreFail = 4;
	}

	sealed class Item { public uint Id; public ushort Ref, Amount; }
	sealed class Inv { public uint Id, Data1; public byte Type, W, H; public SortedDictionary<byte, Item> Items = new SortedDictionary<byte, Item>(); }
	sealed class Bro { public uint Id; public string Name; public byte Type; public ushort Hp = 100, HpMax = 100, Status; }
	sealed class Sched { public uint Id; public ushort Tpl; public byte Status; public DateTime Start; }
	sealed class Mis { public uint Id; public ushort Tpl; public byte Status; }
	sealed class Msg { public uint Id, Ref; public byte Type, Status; public Account From; public string Text; public DateTime Time = DateTime.Now; public ushort Item, Amount; }
	sealed class Gift { public uint Id; public Account From, To; public ushort Ref; public byte Status; public DateTime Time = DateTime.Now; }
	sealed class Post { public uint Id, Money; public Account From, To; public string Text; public byte Status; public bool Taken; public List<Item> Items = new List<Item>(); public DateTime Time = DateTime.Now; }
	sealed class Cmt { public uint Id, Ref; public byte Type; public Account From; public string Text; public DateTime Time = DateTime.Now; }
	sealed class Guild
	{
		public uint Id; public string Name, Desc, Notice = ""; public Account Master; public DateTime Created = DateTime.Now;
		public List<Account> Members = new List<Account>(), Entries = new List<Account>(); public List<Cmt> Wall = new List<Cmt>();
	}

	sealed class Account
	{
		public uint Id, Key, Today, Total; public string Login, Elder; public Bro Bro;
		public long Gold; public uint Cash; public ushort Hp = 100, HpMax = 100, Course, Guide, Title; public byte Tutorial;
		public byte[] Opt = { 1, 1, 80, 1, 80, 1, 0 };
		public List<Inv> Invs = new List<Inv>(); public List<Sched> Scheds = new List<Sched>(); public List<Mis> Missions = new List<Mis>();
		public List<Msg> Msgs = new List<Msg>(); public List<Account> Friends = new List<Account>(); public List<Cmt> Wall = new List<Cmt>();
		public Guild Guild; public bool Online; public DateTime Seen = DateTime.Now;
		public Inv Sack => Invs[1];
	}

	// One request being answered: W is the ACK payload; Push frames go out before the ACK.
	sealed class Ctx
	{
		public Conn C; public R R; public W W = new W(); public bool Close;
		public readonly List<(ushort, W)> Push = new List<(ushort, W)>();
		public Account A => C.Acc;
		public W Also(ushort id) { var w = new W(); Push.Add((id, w)); return w; }
	}

	sealed partial class Game
	{
		readonly StandInServer srv;
		readonly Dictionary<string, Action<Ctx>> H;
		readonly List<Account> accounts = new List<Account>();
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
					if (H.TryGetValue(name, out var h)) h(x); else x.W.U8(0);	// generic: result 0, zero counts
				}
				catch (Exception e)
				{
					srv.Say($"{c.Name}: {name} failed ({e.GetType().Name}: {e.Message}), answering result 1");
					x.W = new W().U8(1); x.Push.Clear();
				}
			}
			foreach (var (pid, pw) in x.Push) c.Send(pid, pw);
			c.Send((ushort)(id + 1), x.W);
			return !x.Close;
		}

		public void Gone(Conn c)
		{
			lock (this) if (c.Acc != null) { c.Acc.Online = false; c.Acc.Seen = DateTime.Now; }
		}

		Account Login(string name)
		{
			var a = accounts.Find(p => p.Login == name);
			if (a != null) return a;
			a = new Account { Id = Next(), Key = Next(), Login = name, Elder = name, Gold = StartGold, Cash = StartCash, Tutorial = TutorialDone };
			a.Invs.Add(NewInv(1, 10, 1, 0));	// elder equipment
			a.Invs.Add(NewInv(2, 6, 6, 0));	// sack
			a.Invs.Add(NewInv(3, 6, 4, 0));	// warehouse (Data1 = grade)
			foreach (var (r, n) in StartSack) Add(a.Sack, r, n);
			accounts.Add(a);
			return a;
		}

		Inv NewInv(byte type, byte w, byte h, uint data1) => new Inv { Id = Next(), Type = type, W = w, H = h, Data1 = data1 };

		static (ushort Ref, byte Type, uint Price) Tpl(ushort r)
		{
			foreach (var t in ItemTable) if (t.Ref == r) return t;
			return (r, 0, 100);	// unknown ref: sent without the detail block
		}

		Item Add(Inv inv, ushort r, ushort amount)
		{
			for (byte p = 0; p < inv.W * inv.H; p++)
				if (!inv.Items.ContainsKey(p)) return inv.Items[p] = new Item { Id = Next(), Ref = r, Amount = amount };
			return null;
		}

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
			w.U8(0).U16(0).U32(0);	// sockets
			w.U8(0).U8(0).U16(5);	// grade, enhance, power
			for (int i = 0; i < 6; i++) w.U16(0);
			w.U16(100).U16(100);	// durability
			return t.Type == 1 || t.Type == 2 || t.Type == 4 || t.Type == 5 ? w.U16(0) : w;
		}

		void NewItemPush(Ctx x, Inv inv, Item it) =>
			ItemRec(x.Also(Ids.NEWADDITEM).U8(0).U8(2).U32(0).U32(inv.Id).U8(PosOf(inv, it)).U16(it.Ref), it);

		static void MoneyPush(Ctx x, long paid) => x.Also(Ids.MONEYNEW).U8(1).U32(0).U8(100).U32(Math.Abs(paid)).U64((ulong)x.A.Gold);

		static W Goi(W w, Account a) =>
			w.U32(a.Id).U8(1).Str(a.Elder).U16(1).U16(10).U16(10).U16(10).U16(10).U16(10).U16(a.Hp).U16(a.HpMax).U16(50).U16(50)
			 .U32(a.Gold).U64(0).U16(10).U16(10).U16(0).U16(0).U16(0).U16(0).U64(0).U64(100).U16(0).U16(0).U16(0).U32(0);

		static W GoiShort(W w, Account a) =>
			w.U32(a.Id).U8(1).Str(a.Elder).U16(1).U16(a.Hp).U16(a.HpMax).U16(10).U16(10).U16(0).U16(0).U16(0).U16(0).U16(0).U16(0).U16(0).U32(0);

		static W Boi(W w, Account a)
		{
			var b = a.Bro;
			return w.U32(b.Id).U8(0).Str(b.Name).U8(b.Type).U16(1).U16(10).U16(10).U16(10).U16(10).U16(10).U16(b.Hp).U16(b.HpMax)
				.U32(0).U64(0).U16(50).U16(0).U16(10).U16(0).U16(0).U8(0).U16(b.Status).U16(10).U16(10).U16(0).U16(0).U64(0).U64(100)
				.U32(a.Guild?.Id ?? 0).U16(a.Title).U32(a.Today).U32(a.Total);
		}

		static W BoiShort(W w, Account a)
		{
			var b = a.Bro ?? new Bro { Name = "" };
			return w.U32(b.Id).U8(0).Str(b.Name).U8(b.Type).U16(1).U16(b.Hp).U16(b.HpMax).U16(b.Status).U16(10).U16(10).U16(0).U16(0)
				.U32(a.Guild?.Id ?? 0).U16(a.Title).U32(a.Today).U32(a.Total);
		}

		static W InvRec(W w, Inv i) => w.U32(i.Id).U8(i.Type).U8(0).U8(i.W).U8(i.H).U8(0).U32(i.Data1);

		static W MisRec(W w, Mis m)
		{
			w.U32(m.Id).U16(m.Tpl).U8(MissionTarget).U32(MissionNpc);
			if (MissionTarget != 3) w.Str("Bandit");
			return w.U16(1).U8(m.Status).U16(5).U16(0).U32(10).U32(50);
		}

		W User(W w, Account a, int rank) =>
			w.U32(a.Id).Str(a.Elder).U16(1).U16(0).U16(0).U16(0).U8(a.Online ? 1 : 0).U32(rank).U16(a.Title);

		// ---- the answers, one small handler per request family; any request not listed gets result 0 ----
		public Game(StandInServer srv)
		{
			this.srv = srv;
			H = new Dictionary<string, Action<Ctx>>
			{
				// auth server
				["AU_VERSION"] = x => x.W.U8(0).U32(0).U8(0),
				["AU_LOGINGPLUS"] = x => LoginAck(x, Login(x.R.Xor())),
				["AU_LOGIN"] = x => LoginAck(x, Login(x.R.Xor())),
				["AU_NEWACCOUNT"] = x =>
				{
					string id = x.R.Xor();
					if (id == "" || accounts.Exists(a => a.Login == id)) x.W.U8(1).U32(0).U32(0).Str(id); else LoginAck(x, Login(id));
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
				["MY_PING"] = x => x.W.U32(x.R.U32()),
				["MY_MYINFO"] = x => Goi(x.W.U8(0), x.A).U8(1).U8(0).U8(x.A.Opt[5]).U8(1).U32(x.A.Cash).U8(x.A.Tutorial),
				["MY_NEWMYINFO"] = x => x.W.U8(0).Str(x.A.Login),
				["MY_NEWOPTIONINFO"] = x => { x.W.U8(0); foreach (byte b in x.A.Opt) x.W.U8(b); },
				["MY_UPDATENEWOPTION"] = x => { x.W.U8(0); for (int i = 0; i < 7; i++) x.W.U8(x.A.Opt[i] = x.R.U8()); },
				["MY_CHARLIST"] = x => { x.W.U8(0).U8(x.A.Bro != null ? 1 : 0); if (x.A.Bro != null) Boi(x.W, x.A); },
				["MY_NEWCHAR"] = x => NewChar(x, x.R.U8(), x.R.Str().Trim(), x.R.Str().Trim()),
				["MY_CHARINFO"] = x => { uint id = x.R.U32(); if (x.A.Bro?.Id == id) Boi(x.W.U8(0), x.A); else x.W.U8(1); },
				["IF_INVENTORYINFOLIST"] = x => { x.W.U8(x.A.Invs.Count); x.A.Invs.ForEach(i => InvRec(x.W, i)); },
				["IF_INVENTORYINFO"] = x => { uint id = x.R.U32(); InvRec(x.W, x.A.Invs.Find(i => i.Id == id) ?? x.A.Sack); },
				["IM_INVENTORYITEMLIST"] = x =>
				{
					uint id = x.R.U32();
					var inv = x.A.Invs.Find(i => i.Id == id);
					if (inv == null) { x.W.U8(1).U32(id); return; }
					x.W.U8(0).U32(id).U16(inv.Items.Count);
					foreach (var kv in inv.Items) ItemRec(x.W.U8(kv.Key).U16(kv.Value.Ref), kv.Value);
				},
				["IF_EVENTLIST"] = x => x.W.U16(0).U16(0),
				["IF_POSITIVEEFFECTLIST"] = x => x.W.U16(0).U16(0),
				["IF_COSTINFOLIST"] = x => x.W.U16(0),
				["MY_DATALOAD"] = x => x.W.U8(0),
				["AU_STARTGAME"] = x => x.W.U8(0),
				["IF_VERSIONOPTION"] = x => x.W.U32(x.R.U32()).U32(0),
				["IF_GUIDEMISSION"] = x => x.W.U8(0).U16(x.A.Guide),
				["IF_GUIDEMISSIONCOMPLETE"] = x => x.W.U8(0).U16(x.A.Guide = x.R.U16()),
				["IF_LUCKYCARD"] = x => x.W.U8(0).U8(0),
				["IF_GETLUCKYCARD"] = x => x.W.U8(1).U16(0),
				["IF_SELECTANGELDEVIL"] = x => x.W.U8(0).U8(x.R.U8()),
				["MY_UPDATETUTORIAL"] = Tutorial,
				["MY_UPDATETUTORIALNEW"] = Tutorial,
				["MY_UPDATETITLEINFO"] = x => x.W.U8(0).U16(x.A.Title = x.R.U16()),
				["MY_ACHIEVEMENTLIST"] = x => x.W.U16(0),
				["MY_ACHIEVEMENTDETAIL"] = x => x.W.U16(x.R.U16()).U64(0).U8(0).T6(DateTime.Now),
				["IF_OBJECTLIFE"] = x =>
				{
					byte type = x.R.U8(); uint id = x.R.U32(); ushort hp = x.R.U16();
					if (type == 1) { x.A.Hp = Math.Min(hp, x.A.HpMax); x.W.U8(1).U32(id).U16(x.A.Hp).U16(x.A.HpMax).U8(0); }
					else if (x.A.Bro?.Id == id) { var b = x.A.Bro; b.Hp = Math.Min(hp, b.HpMax); x.W.U8(type).U32(id).U16(b.Hp).U16(b.HpMax).U8(0); }
					else x.W.U8(type).U32(id).U16(hp).U16(Math.Max(hp, (ushort)1)).U8(0);
				},
				// billing stays unpaid
				["IF_PREPARECASHRECHARGE"] = x => x.W.U8(1),
				["EC_APPLEBUYITEM"] = x => x.W.U8(StoreFail),
				["EC_TSTOREBUYITEM"] = x => x.W.U8(StoreFail),
				["EC_OLLEHBUYITEM"] = x => x.W.U8(StoreFail),
				["EC_GOOGLEBUYITEM"] = x => x.W.U8(StoreFail),
			};
			Items();
			Play();
			Social();
		}

		void LoginAck(Ctx x, Account a) => x.W.U8(0).U32(a.Key).U32(a.Id).Str(a.Login);

		void NewChar(Ctx x, byte type, string name, string elder)
		{
			byte r = name == "" || elder == "" ? BadName
				: x.A.Bro != null ? HasChar
				: accounts.Exists(a => a.Bro != null && (a.Bro.Name == name || a.Elder == elder)) ? NameTaken : (byte)0;
			x.W.U8(r).Str(x.A.Login).Str(name);
			if (r != 0) return;
			var acc = x.A;
			acc.Elder = elder;
			acc.Bro = new Bro { Id = Next(), Name = name, Type = type };
			acc.Invs.Add(NewInv(1, 10, 1, acc.Bro.Id));	// brother equipment
			acc.Invs.Add(NewInv(2, 6, 2, acc.Bro.Id));	// brother sack
			foreach (ushort t in StartMissions) acc.Missions.Add(new Mis { Id = Next(), Tpl = t });
		}

		void Tutorial(Ctx x)
		{
			byte step = x.A.Tutorial = x.R.U8();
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
				long gain = Tpl(it.Ref).Price / 2 * it.Amount;
				x.A.Gold += gain;
				MoneyPush(x, gain);
				x.W.U8(0).U32(invId).U32(x.A.Cash).U8(pos);
			};
			H["IM_MOVEITEM"] = x =>
			{
				uint src = x.R.U32(); x.R.U32(); byte sp = x.R.U8(); uint dst = x.R.U32(); byte dp = x.R.U8();
				Inv a = x.A.Invs.Find(i => i.Id == src), b = x.A.Invs.Find(i => i.Id == dst);
				byte r = a == null || b == null || !a.Items.ContainsKey(sp) ? (byte)3 : dp >= b.W * b.H || b.Items.ContainsKey(dp) ? (byte)8 : (byte)0;
				if (r == 0) { b.Items[dp] = a.Items[sp]; a.Items.Remove(sp); }
				x.W.U8(r).U32(src).U32(dst).U8(sp).U32(dst).U8(dp);
			};
			H["IM_CHANGEITEM"] = x =>
			{
				uint src = x.R.U32(); x.R.U32(); byte sp = x.R.U8(); uint dst = x.R.U32(); x.R.U32(); byte dp = x.R.U8();
				Inv a = x.A.Invs.Find(i => i.Id == src), b = x.A.Invs.Find(i => i.Id == dst);
				bool ok = a != null && b != null && a.Items.ContainsKey(sp) && b.Items.ContainsKey(dp);
				if (ok) (a.Items[sp], b.Items[dp]) = (b.Items[dp], a.Items[sp]);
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
			H["IM_UPGRADEWAREHOUSE"] = x => x.W.U8(0).U8((byte)(x.A.Invs[2].Data1 = x.R.U8()));
			H["IM_OBJECTINVENTORYITEMLIST"] = x => { x.R.U8(); x.W.U8(0).U32(x.R.U32()).U32(0).U16(0); };
			// not modelled: upgrade, sockets, stat change, player market -> failure codes the handlers show
			foreach (string n in new[] { "IM_UPGRADEITEM", "IM_UPGRADEITEMRESET", "IM_ITEMSTATCHANGE", "IM_ADDSOCKET", "IM_RESETSOCKET", "EC_DELMARKETITEM" })
				H[n] = x => x.W.U8(1);
			H["EC_ADDMARKETITEM"] = x => x.W.U8(1).U32(x.A.Cash);
			H["EC_BUYMARKETITEM"] = x => x.W.U8(1).U32(0);
			H["EC_SEARCHTRADEITEM"] = x => x.W.U8(x.R.U8()).U16(0).U16(0).U8(0).U16(0);
			H["EC_SEARCHMARKETITEM"] = x => { byte t = x.R.U8(); x.W.U8(t).U8(t).U16(0).U16(0).U16(0).U8(0).U16(0); };
		}

		void Buy(Ctx x, uint invId, ushort r, ushort amount, bool cash)
		{
			var a = x.A;
			var inv = a.Invs.Find(i => i.Id == invId && i.Type != 1) ?? a.Sack;
			long price = Tpl(r).Price * (long)amount;
			byte res = (cash ? a.Cash : a.Gold) < price ? NoGold : inv.Items.Count >= inv.W * inv.H ? BagFull : (byte)0;
			if (res == 0)
			{
				var it = Add(inv, r, amount);
				if (cash) { a.Cash -= (uint)price; x.Also(Ids.CASHINFO).U32(a.Cash); }
				else { a.Gold -= price; MoneyPush(x, price); }
				NewItemPush(x, inv, it);
			}
			x.W.U8(res).U16(r).U16(amount);
		}

		void UseItem(Ctx x, bool cash)
		{
			uint invId = x.R.U32(), itemId = x.R.U32(); x.R.U8();
			var inv = x.A.Invs.Find(i => i.Id == invId);
			var it = inv?.Items.Values.FirstOrDefault(i => i.Id == itemId);
			if (it == null) { x.W.U8(1).U32(invId).U32(itemId).U16(0); return; }
			if (--it.Amount == 0) inv.Items.Remove(PosOf(inv, it));
			x.W.U8(0).U32(invId).U32(itemId).U16(it.Amount);
			if (cash && x.R.Size > 9)
			{
				// MY_MYCHANGENAME rides on IM_USECASHITEM: u32, u32, u8, then elder and brother names.
				string elder = x.R.Str(), bro = x.R.Str();
				if (elder != "" && bro != "" && x.A.Bro != null) { x.A.Elder = elder; x.A.Bro.Name = bro; x.Also(Ids.MYCHANGENAME).U8(0).Str(elder).Str(bro); }
			}
		}

		// ---- schedules, missions, battle ----
		void Play()
		{
			H["MY_MAKESCHEDULE"] = x =>
			{
				var a = x.A;
				ushort course = x.R.U16(); int n = x.R.U8();
				if (a.Bro == null || a.Bro.Status != 0) { x.W.U8(2); return; }
				a.Course = course; a.Scheds.Clear();
				for (int i = 0; i < n; i++) a.Scheds.Add(new Sched { Id = Next(), Tpl = x.R.U16(), Status = (byte)(i == 0 ? 1 : 0), Start = DateTime.Now });
				a.Bro.Status = 16;
				x.W.U8(0).U16(0);
			};
			H["MY_CANCELSCHEDULE"] = x => { x.A.Scheds.Clear(); x.A.Course = 0; if (x.A.Bro != null) x.A.Bro.Status = 0; x.W.U8(0); };
			H["MY_DELSCHEDULE"] = x =>
			{
				uint id = x.R.U32(); var s = x.A.Scheds.Find(p => p.Id == id);
				if (s != null) x.A.Scheds.Remove(s);
				x.W.U8(s != null ? 0 : 1).U32(id).U16(s?.Tpl ?? 0);
			};
			H["IF_SCHEDULELIST"] = x =>
			{
				x.W.U16(x.A.Course).U16(x.A.Scheds.Count);
				foreach (var s in x.A.Scheds) x.W.U32(s.Id).U16(s.Tpl).U8(s.Status).U16(600).T6(s.Start);
			};
			H["IF_MISSIONLIST"] = x => { x.W.U16(0).U16(x.A.Missions.Count); x.A.Missions.ForEach(m => MisRec(x.W, m)); };
			H["IF_UPDATEMISSION"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8();
				var m = x.A.Missions.Find(p => p.Id == id);
				if (m != null) m.Status = st;
				x.W.U8(m != null ? 0 : 1).U32(id).U8(st).U16(100);	// battle object hp, read for battle statuses
			};
			H["IF_DELMISSION"] = x => { uint id = x.R.U32(); x.W.U8(x.A.Missions.RemoveAll(p => p.Id == id) > 0 ? 0 : 1).U32(id); };
			H["BT_REQUESTMISSION"] = x => { uint id = x.R.U32(); x.A.Missions.RemoveAll(p => p.Id == id); x.W.U8(0).U32(id).U32(x.R.U32()); };
			H["BT_ATTACK"] = x => { x.R.U8(); uint id = x.R.U32(); x.W.U8(0).U8(x.R.U8()).U32(id).U8(0).U8(0).U16(0); };
			foreach (string n in new[] { "BT_REVENGEATTACK", "BT_WANTEDATTACK", "BT_GUILDBATTLEATTACK" })
				H[n] = x => { if (n != "BT_WANTEDATTACK") x.R.U8(); x.W.U8(1).U32(x.R.U32()).U32(0); };
			foreach (string n in new[] { "BT_SURVIVALATTACK", "BT_SURVIVALRESULT", "RL_GUILDCHALLENGEMISSION", "RL_GUILDCHALLENGEMISSIONRESULT", "IF_LEVELUPGIFT", "IF_MAKEWANTED" })
				H[n] = x => x.W.U8(1);
		}
	}
}

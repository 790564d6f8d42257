// Stand-in for the game's auth and session servers: friends, messages, gifts, posts, community, guild, area.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	sealed class War { public uint Id; public ushort Map; public Guild Occ, Chal; public bool On; public DateTime Start; public Dictionary<Account, (uint W, uint L)> Score = new Dictionary<Account, (uint, uint)>(); }

	sealed partial class Game
	{
		const ushort MYGUILDINFO = 8527, NEWPRAISE = 10015, FAMEINFO = 8501;	// MY_MYGUILDINFO_ACK, RL_NEWPRAISE_ACK, MY_FAMEINFO_ACK, pushed
		// A new member's grade: GuildMemberList.eGMG_Invite, which the manage popup's grade button switches with 3
		// (eGMG_ProfessionManager); MESSAGERESULT_ALREADYUSE: praised today already.
		const byte MemberGrade = 5, AlreadyUsed = 2;
		readonly Dictionary<Account, Cmt> greets = new Dictionary<Account, Cmt>();	// the greeting (title comment) on one's own wall

		static W MsgRec(W w, Msg m)
		{
			w.U32(m.Id).U8(m.Type).U32(m.Ref).U32(m.From?.Id ?? 0).Str(m.From?.Elder ?? "").Str(m.Text).U8(m.Status).T7(m.Time);
			if (m.Type == 10) w.U16(m.Item).U16(m.Amount);
			return m.Type == 18 || m.Type == 21 ? w.U32(m.Money) : w;
		}

		static W FriendRec(W w, Account f)
		{
			w.U32(f.Id).Str(f.Elder).U16(0).U8(0).U8(f.Online ? 1 : 0).U16(1);
			if (!f.Online) w.T6(f.Seen);
			w.U32(f.Guild?.Id ?? 0);
			return f.Guild != null ? w.Str(f.Guild.Name) : w;
		}

		static W GiftRec(W w, Gift g) => w.U32(g.Id).U32(g.From.Id).Str(g.From.Elder).U8(0).U8(g.Status).U16(g.Ref).U16(1).T7(g.Time);

		// Post.GetInfoPacket: id, other party, message, money, status, T7, u8 count, count x {u16 ref, ITEM}.
		static W PostRec(W w, Post p, bool sent)
		{
			var o = sent ? p.To : p.From;
			w.U32(p.Id).U32(o.Id).Str(o.Elder).Str(p.Text).U32(p.Money).U8(p.Status).T7(p.Time).U8(p.Items.Count);
			p.Items.ForEach(it => ItemRec(w.U16(it.Ref), it));
			return w;
		}

		static W CmtRec(W w, Cmt c) => w.U32(c.Id).U8(c.Type).U32(c.From.Id).Str(c.From.Elder).Str(c.Text).U32(c.Ref).U8(0).T7(c.Time);
		static W GCmtRec(W w, Cmt c) => w.U32(c.Id).U8(c.Type).U32(c.From.Id).Str(c.From.Elder).Str(c.Text).T7(c.Time);

		static W Member(W w, Guild g, Account a) =>
			w.U8(a == g.Master ? 1 : g.Grades.GetValueOrDefault(a, MemberGrade)).U32(a.Id).Str(a.Elder).U16(a.Level).U32(a.Bro?.Id ?? 0).Str(a.Bro?.Name ?? "").U16(a.Bro?.Level ?? 1).U8(a.Online ? 1 : 0);

		static W MemberShort(W w, Account a) => w.U32(a.Id).Str(a.Elder).U16(a.Level).U8(a.Online ? 1 : 0);

		static W GuildRec(W w, Guild g) =>
			Member(w.U32(g.Id).Str(g.Name).U32(g.Master.Id).U32(0).U16(0).U16(1).U32(0).U32(0).U32(1).U16(30).U16(g.Members.Count)
				.Str(g.Notice).Str(g.Desc).T7(g.Created), g, g.Master);

		static W GuildShort(W w, Guild g) =>
			Member(w.U32(g.Id).Str(g.Name).U32(g.Master.Id).U32(0).U16(0).U16(1).U32(0).U32(0).U32(1).U16(30).U16(g.Members.Count), g, g.Master).Str(g.Desc);

		static W GuildRank(W w, Guild g, int rank) =>
			w.U32(g.Id).Str(g.Name).U32(g.Master.Id).Str(g.Master.Elder).U16(1).U16(1).U32(0).U32(0).U16(30).U16(g.Members.Count).U32(rank);

		// search / match record: id, name, level, close, distance, (skipped), connected, rank, title
		static W Found(W w, Account a) => w.U32(a.Id).Str(a.Elder).U16(a.Level).U16(0).U16(0).U16(0).U8(a.Online ? 1 : 0).U32(0).U16(a.Title);

		// The rankings, highest value first and sign-up order among equals: by level and EXP (the elder's), fame, notoriety.
		static long ByLevel(Account a) => ((long)a.Level << 32) + a.Exp;
		List<Account> Ranked(Func<Account, long> value) => accounts.Where(a => a.Bro != null).OrderByDescending(value).ToList();
		int Rank(Account a) => Ranked(ByLevel).IndexOf(a) + 1;

		void Users(Ctx x, bool wide, Func<Account, long> value)
		{
			var list = Ranked(value);
			if (wide) x.W.U8(0).U32(list.Count).U16(list.Count); else x.W.U8(0).U8(x.R.U8()).U8(list.Count);
			for (int i = 0; i < list.Count; i++) User(x.W, list[i], i + 1);
		}

		static uint GmId(Account a, Mis m) => a.Id * 1000 + m.Id;	// mission ids count per account; the helper's list needs its own

		IEnumerable<(Account A, Mis M)> GuildMissions(Account me) =>
			me.Guild == null ? Enumerable.Empty<(Account, Mis)>() :
			me.Guild.Members.Where(a => a != me && a.Bro != null).SelectMany(a => a.Missions.Where(m => m.Status < 9).Select(m => (a, m)));

		// guild war: pushed to the one whose request starts it or scores in it, and with a warring guild's member list
		const ushort WARSTART = 8867, WAREND = 8869, WARINFO = 8875, WARSCORE = 8877;	// IF_GUILDBATTLESTART/END/INFO/SCORE_ACK
		readonly List<War> wars = new List<War>();
		War WarOf(Account a) => wars.Find(w => w.On && a.Guild != null && (w.Occ == a.Guild || w.Chal == a.Guild));
		static uint Points(War w, Guild g) => (uint)w.Score.Where(kv => kv.Key.Guild == g).Sum(kv => kv.Value.W);

		static W WarResult(W s, War w, Guild win = null) =>
			s.U32(w.Id).U16(w.Map).U32(w.Occ.Id).U32(Points(w, w.Occ)).U32(0).U32(0).U32(w.Chal.Id).U32(Points(w, w.Chal)).U32(0).U32(0).U32(win?.Id ?? 0);

		static W Score(W s, War w, Account a)
		{
			var (won, lost) = w.Score.GetValueOrDefault(a);
			return s.U32(a.Id).U32(w.Id).U32(a.Guild?.Id ?? 0).U32(a.Id).U32(won).U32(won).U32(lost);
		}

		void WarInfo(Ctx x, War w)
		{
			var s = After(x, WARINFO).U32(w.Id).U32((uint)Math.Max(0, (w.Start.AddMinutes(srv.WarMinutes) - DateTime.Now).TotalMilliseconds)).T6(DateTime.Now).T6(DateTime.Now).U32(0);
			var all = w.Occ.Members.Concat(w.Chal.Members).ToList();
			s.U16(all.Count); all.ForEach(a => Member(s, a.Guild, a));
			WarResult(s, w).U16(0);
		}

		// A war whose time is up ends at a ping from one of its players: the side with more points wins (a draw leaves the
		// place where it was), the place goes to the winner, and the end (IF_GUILDBATTLEEND) goes to both sides' players
		// signed in.
		void EndWar(Ctx x)
		{
			var w = x.A == null ? null : WarOf(x.A);
			if (w == null || DateTime.Now < w.Start.AddMinutes(srv.WarMinutes)) return;
			uint occ = Points(w, w.Occ), chal = Points(w, w.Chal);
			var win = occ > chal ? w.Occ : chal > occ ? w.Chal : null;
			if (win != null) maps[w.Map] = win;
			wars.Remove(w);
			foreach (var a in w.Occ.Members.Concat(w.Chal.Members)) WarResult(x.Tell(a, WAREND), w, win);
		}

		void Social()
		{
			// community: object info, search, rankings, walls, visits
			H["IF_OBJECTINFO"] = x =>
			{
				x.R.U8(); uint id = x.R.U32();
				var a = Find(id);
				if (a == null) { x.W.U8(1).U8(0).U8(0).U32(id); return; }
				BoiShort(GoiShort(x.W.U8(0).U8(1).U8(1), a), a).U8(0);
			};
			H["IF_OBJECTEQUIPINFO"] = x =>	// a brother's worn items (slot, ref, look), then his status as Boi sends it
			{
				uint id = x.R.U32(); var a = Find(id); var inv = a?.Bro?.Id == id ? Worn(a, true) : null;
				x.W.U8(1).U32(id).U8(inv?.Items.Count ?? 0);
				inv?.Items.ToList().ForEach(kv => x.W.U8(kv.Key).U16(kv.Value.Ref).U16(kv.Value.Look));
				x.W.U16(50).U16(0).U16(10).U16(0).U16(0).U8(0).U16(inv != null ? a.Bro.Status : 0);
			};
			H["IF_SEARCHFRIEND"] = x =>
			{
				x.R.U8(); string name = x.R.Str();
				var hits = accounts.Where(a => a != x.A && a.Bro != null && (a.Bro.Name == name || a.Elder == name)).ToList();
				if (hits.Count == 0) { x.W.U8(NotFound); return; }
				x.W.U8(0).U8(hits.Count); hits.ForEach(a => Found(x.W, a));
			};
			H["IF_MATCHFRIEND"] = x =>
			{
				var hits = accounts.Where(a => a != x.A && a.Bro != null && !x.A.Friends.Contains(a)).Take(x.R.U8()).ToList();
				x.W.U8(0).U8(hits.Count); hits.ForEach(a => Found(x.W, a));
			};
			H["MY_RANKLIST"] = x => Users(x, true, ByLevel);
			H["MY_HONORLIST"] = x => Users(x, true, a => a.Fame);
			H["MY_NOTORIOUSLIST"] = x => Users(x, true, a => a.Notoriety);
			H["IF_RANKLIST"] = x => Users(x, false, ByLevel);
			H["IF_HONORLIST"] = x => Users(x, false, a => a.Fame);
			H["IF_NOTORIOUSLIST"] = x => Users(x, false, a => a.Notoriety);
			H["IF_COMMENTLIST"] = x =>
			{
				uint id = x.R.U32(); var a = Find(id) ?? x.A;
				x.W.U32(id).U16(a.Wall.Count); a.Wall.ForEach(c => CmtRec(x.W, c));
				if (greets.TryGetValue(a, out var t)) CmtRec(x.W.U8(1), t); else x.W.U8(0);
			};
			H["RL_MAKECOMMENT"] = x =>
			{
				byte type = x.R.U8(); var a = Find(x.R.U32()); uint re = x.R.U32(); string text = x.R.Str();
				if (a == null) { x.W.U8(NotFound); return; }
				var c = new Cmt { Id = Next(), Type = type, Ref = re, From = x.A, Text = text };
				a.Wall.Add(c); CmtRec(x.W.U8(0), c);
			};
			H["RL_ADDMYCOMMENT"] = x => { var c = new Cmt { Id = Next(), From = x.A, Text = x.R.Str() }; greets[x.A] = c; CmtRec(x.W.U8(0), c); };
			H["RL_DELETECOMMENT"] = x => { uint id = x.R.U32(); x.W.U8(x.A.Wall.RemoveAll(c => c.Id == id) > 0 ? 0 : 1).U32(id); };
			H["RL_VISITOTHERHOME"] = x => { uint id = x.R.U32(); var a = Find(id) ?? x.A; a.Today++; a.Total++; x.W.U32(id).U32(a.Today).U32(a.Total); };
			H["RL_NEWPRAISE"] = x =>	// once a day a player; a point of fame, and the praised player hears of it (type 0) if signed in
			{
				var to = Find(x.R.U32());
				byte r = to == null || to == x.A ? NotFound : x.A.Praised.GetValueOrDefault(to) == DateTime.Today ? AlreadyUsed : (byte)0;
				if (r != 0) { x.W.U8(r).U8(1).U32(to?.Id ?? 0); return; }
				x.A.Praised[to] = DateTime.Today; to.Fame++; uint id = Next();
				x.Tell(to, NEWPRAISE).U8(0).U8(0).U32(id).U32(x.A.Id).Str(x.A.Elder).U8(0).T7(DateTime.Now);
				x.Tell(to, FAMEINFO).U8(1).U16(1).U16(to.Fame);
				x.W.U8(0).U8(1).U32(id);	// type 1: the praiser's answer
			};
			H["RL_CHAT"] = x => x.W.U8(0).U8(1).Str(x.A.Elder).U32(x.A.Id).Str(DateTime.Now.ToString("HH:mm"));
			// enemies: one marked by name, one taken off the list (status 9, Hostile.HS_OUTED)
			H["RL_MAKEHOSTILE"] = x =>
			{
				uint id = x.R.U32(); var t = Find(id, x.R.Str());
				byte r = t?.Bro == null ? NotFound : t == x.A ? ObjectTypeError : x.A.Foes.Contains(t) ? AlreadyHostile : (byte)0;
				if (r != 0) { x.W.U8(r).U32(t?.Id ?? id); return; }
				x.A.Foes.Add(t);
				FoeRec(x.W.U8(0), t);
			};
			H["RL_UPDATEHOSTILE"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8(); var f = x.A.Foes.Find(p => p.Id == id);
				if (f == null) { x.W.U8(NotFound).U32(id); return; }
				if (st == 9) x.A.Foes.Remove(f);
				x.W.U8(0).U32(id).U8(st).U16(1000);
			};
			// reconcile: the offer (with its money, held until answered) reaches the enemy's inbox as message type 18
			// (UIMessage); accepting (2) ends the enmity on both sides and pays the money, refusing (9) gives it back
			H["IF_REQUESTMAKEUP"] = x =>
			{
				uint id = x.R.U32(), money = x.R.U32(); var f = x.A.Foes.Find(p => p.Id == id);
				byte r = f == null ? NotFound : x.A.Gold < money ? NotEnoughMoney : (byte)0;
				if (r != 0) { x.W.U8(r).U32(id).Str("").U32(0); return; }
				if (money > 0) { x.A.Gold -= money; MoneyPush(x, money); }
				f.Msgs.Add(new Msg { Id = Next(), Type = 18, From = x.A, Text = "", Money = money });
				x.W.U8(0).U32(f.Id).Str(f.Elder).U32(f.Bro?.Id ?? 0);
			};
			H["IF_REPLYMAKEUP"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8(); var m = x.A.Msgs.Find(p => p.Id == id && p.Type == 18 && p.Status < 2);
				if (m == null || st != 2 && st != 9) { x.W.U8(MsgNotExist).U32(id).U8(st); return; }
				m.Status = st;
				if (st == 2)
				{
					x.A.Foes.Remove(m.From); m.From.Foes.Remove(x.A);
					if (m.Money > 0) Earn(x, m.Money);
					After(x, UPDATEHOSTILE).U8(0).U32(m.From.Id).U8(9).U16(0);	// the client drops the enemy it holds
				}
				else m.From.Gold += m.Money;
				x.W.U8(0).U32(id).U8(st);
			};

			// friends and messages: a request from one account is listed for the other
			H["IF_MESSAGELIST"] = x => { x.W.U16(x.A.Msgs.Count); x.A.Msgs.ForEach(m => MsgRec(x.W, m)); };
			H["IF_FRIENDLIST"] = x => { x.W.U16(x.A.Friends.Count); x.A.Friends.ForEach(f => FriendRec(x.W, f)); };
			H["RL_NEWMESSAGE"] = x =>
			{
				uint id = x.R.U32(); string name = x.R.Str(); byte type = x.R.U8(); uint re = x.R.U32(); string text = x.R.Str();
				var to = Find(id, name);
				var m = new Msg { Id = Next(), Type = type, Ref = re, From = x.A, Text = text };
				to?.Msgs.Add(m);
				x.W.U8(to == null ? NotFound : 0).U8(1).U32(to?.Id ?? 0).U8(type).U32(to == null ? 0 : m.Id);	// type 1: not SeqType.ST_FRIEND
			};
			H["RL_UPDATEMESSAGE"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8(); var m = x.A.Msgs.Find(p => p.Id == id);
				if (m != null) m.Status = st;
				if (st == 9) x.A.Msgs.Remove(m);	// MS_SELFDEL: deleted, the client drops it
				x.W.U8(m != null ? 0 : MsgNotExist).U32(id).U8(st);
			};
			H["RL_REQUESTFRIEND"] = x =>
			{
				uint id = x.R.U32(); string name = x.R.Str(), text = x.R.Str();
				var to = Find(id, name);
				byte r = to == null || to == x.A ? NotFound : x.A.Friends.Contains(to) ? AlreadyAdd : (byte)0;
				if (r == 0) to.Msgs.Add(new Msg { Id = Next(), Type = 6, Ref = x.A.Id, From = x.A, Text = text });	// 6: friend request (UIMessage)
				x.W.U8(r).U32(to?.Id ?? id);
			};
			H["RL_REPLYFRIEND"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8(); var m = x.A.Msgs.Find(p => p.Id == id && p.Type == 6);
				if (m == null) { x.W.U8(MsgNotExist).U32(id).U8(st); return; }
				m.Status = st;
				if (st == 2 && !x.A.Friends.Contains(m.From))	// 2 accepts, 9 declines
				{
					x.A.Friends.Add(m.From); m.From.Friends.Add(x.A);
					FriendRec(x.Also(Ids.MAKEFRIEND).U8(0), m.From);
				}
				x.W.U8(0).U32(id).U8(st);
			};
			H["RL_UPDATEFRIEND"] = x =>
			{
				var f = Find(x.R.U32()); byte st = x.R.U8();
				if (f == null || !x.A.Friends.Contains(f)) { x.W.U8(NotFriend); return; }
				if (st == 9) { x.A.Friends.Remove(f); f.Friends.Remove(x.A); }
				x.W.U8(0).U32(f.Id).U8(st).U16(0);
			};

			// gifts: listed for the receiver, who takes the item with RL_UPDATEGIFT status 2
			H["IF_RECVGIFTLIST"] = x => { var l = gifts.Where(g => g.To == x.A).ToList(); x.W.U16(l.Count); l.ForEach(g => GiftRec(x.W, g)); };
			H["RL_SENDGIFT"] = x =>
			{
				uint id = x.R.U32(); string name = x.R.Str(); ushort r = x.R.U16();
				var to = Find(id, name);
				if (to == null || to == x.A) { x.W.U8(NotFound).U32(0).Str(name).U16(0); return; }
				var g = new Gift { Id = Next(), From = x.A, To = to, Ref = r };
				gifts.Add(g);
				to.Msgs.Add(new Msg { Id = Next(), Type = 10, Ref = g.Id, From = x.A, Text = "", Item = r, Amount = 1 });
				x.W.U8(0).U32(0).Str(to.Elder).U16(0);
			};
			H["RL_UPDATEGIFT"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8(); var g = gifts.Find(p => p.Id == id && p.To == x.A);
				if (g == null || g.Status == 2 || g.Status == 9) { x.W.U8(MsgNotExist).U32(id).U8(st); return; }	// taken or refused already
				if (st == 2) { var it = Add(x.A.Sack, g.Ref, 1); if (it != null) NewItemPush(x, x.A.Sack, it); }
				g.Status = st;
				x.A.Msgs.Where(m => m.Type == 10 && m.Ref == id).ToList().ForEach(m => m.Status = st);
				x.W.U8(0).U32(id).U8(st);
			};

			// posts: listed for the sender (sent list) and the receiver (received list)
			H["IF_SENDPOSTLIST"] = x => { var l = posts.Where(p => p.From == x.A).ToList(); x.W.U16(l.Count); l.ForEach(p => PostRec(x.W, p, true)); };
			H["IF_RECVPOSTLIST"] = x => { var l = posts.Where(p => p.To == x.A).ToList(); x.W.U16(l.Count); l.ForEach(p => PostRec(x.W, p, false)); };
			H["RL_SENDPOST"] = x =>
			{
				uint id = x.R.U32(); string name = x.R.Str(); uint money = x.R.U32();
				uint[] ids = { x.R.U32(), x.R.U32(), x.R.U32() }; string text = x.R.Str();
				var to = Find(id, name);
				byte r = to == null || to == x.A ? NotFound : x.A.Gold < money ? NotEnoughMoney : (byte)0;
				if (r != 0) { x.W.U8(r).U32(to?.Id ?? id).Str(text).U32(0).U32(0).U32(0).U32(x.A.Cash).U32(0); return; }
				var p = new Post { Id = Next(), From = x.A, To = to, Money = money, Text = text };
				foreach (uint i in ids.Where(i => i != 0))
					foreach (var inv in x.A.Invs)
						foreach (var kv in inv.Items.Where(kv => kv.Value.Id == i).ToList())
						{
							inv.Items.Remove(kv.Key); p.Items.Add(kv.Value);
							x.Also(Ids.DELITEM).U8(0).U32(inv.Id).U32(i).U8(kv.Key).U32(0);	// the item leaves the sender's bag
						}
				if (money > 0) { x.A.Gold -= money; MoneyPush(x, money); }
				posts.Add(p);
				to.Msgs.Add(new Msg { Id = Next(), Type = 11, Ref = p.Id, From = x.A, Text = text });	// the post's notice in the inbox
				PostRec(x.W.U8(0), p, true);
			};
			H["RL_UPDATEPOST"] = x =>
			{
				uint id = x.R.U32(); byte side = x.R.U8(), st = x.R.U8(); var p = posts.Find(q => q.Id == id && (q.To == x.A || q.From == x.A));
				if (p == null) { x.W.U8(MsgNotExist).U8(side).U32(id).U8(st); return; }
				p.Status = st;
				p.To.Msgs.Where(m => m.Type == 11 && m.Ref == id).ToList().ForEach(m => m.Status = st);
				// Post.POST_STATUS: 2 the receiver collects, 10 the sender recalls, 9 deletes
				if (!p.Taken && (st == 2 && p.To == x.A || st == 10 && p.From == x.A))
				{
					p.Taken = true;
					if (p.Money > 0) { x.A.Gold += p.Money; MoneyPush(x, p.Money); }
					foreach (var it in p.Items) { var n = Add(x.A.Sack, it.Ref, it.Amount); if (n != null) NewItemPush(x, x.A.Sack, n); }
				}
				if (st == 9 || st == 10) posts.Remove(p);
				x.W.U8(0).U8(side).U32(id).U8(st).U8(0);
			};

			// guild
			H["MY_MYGUILDINFO"] = x => { if (x.A.Guild == null) x.W.U8(1); else GuildRec(x.W.U8(0), x.A.Guild); };
			H["MY_MYGUILDMEMBERLIST"] = x =>
			{
				var g = x.A.Guild; if (g == null) { x.W.U8(1); return; }
				x.W.U8(0).U16(g.Members.Count); g.Members.ForEach(a => Member(x.W, g, a));
				x.W.U16(g.Entries.Count); g.Entries.ForEach(a => MemberShort(x.W, a));
				if (WarOf(x.A) != null) WarInfo(x, WarOf(x.A));	// a member of a guild at war hears of it with the member list
			};
			H["MY_MYGUILDRANK"] = x => { uint id = x.R.U32(); var g = guilds.Find(p => p.Id == id); if (g == null) x.W.U8(1); else GuildRank(x.W.U8(0), g, guilds.IndexOf(g) + 1); };
			H["IF_GUILDRANKLIST"] = x => { x.R.U8(); x.W.U8(0).U8(1).U8(guilds.Count); for (int i = 0; i < guilds.Count; i++) GuildRank(x.W, guilds[i], i + 1); };
			H["IF_GUILDINFOLIST"] = x => { x.W.U8(0).U16(guilds.Count).U8(x.R.U8()).U8(guilds.Count); guilds.ForEach(g => GuildShort(x.W, g)); };
			H["IF_GUILDINFO"] = x => { uint id = x.R.U32(); var g = guilds.Find(p => p.Id == id); if (g == null) x.W.U8(1); else GuildRec(x.W.U8(0).U32(id), g); };
			H["RL_MAKEGUILD"] = x =>
			{
				string name = x.R.Str().Trim(), desc = x.R.Str();
				byte r = x.A.Guild != null ? IsGuild : name == "" || guilds.Exists(g => g.Name == name) ? SameName : (byte)0;
				if (r != 0) { x.W.U8(r); return; }
				var ng = new Guild { Id = Next(), Name = name, Desc = desc, Master = x.A };
				ng.Members.Add(x.A); x.A.Guild = ng; guilds.Add(ng);
				GuildRec(x.W.U8(0), ng);
			};
			H["RL_REMOVEGUILD"] = x =>
			{
				var g = x.A.Guild; if (g == null || g.Master != x.A) { x.W.U8(1); return; }
				g.Members.ForEach(a => a.Guild = null); guilds.Remove(g);
				foreach (var k in maps.Where(kv => kv.Value == g).Select(kv => kv.Key).ToList()) maps.Remove(k);
				x.W.U8(0).U32(x.A.Id);
			};
			H["RL_REMVOEGUILDMEMBER"] = x =>
			{
				byte type = x.R.U8(); var a = Find(x.R.U32()); var g = x.A.Guild;
				if (g == null || a == null || a == g.Master) { x.W.U8(1).U8(type).U32(a?.Id ?? 0); return; }
				if (g.Members.Remove(a)) a.Guild = null;
				g.Grades.Remove(a);
				g.Entries.Remove(a);
				x.W.U8(0).U8(type).U32(a.Id);
			};
			H["RL_INVITEGUILD"] = x =>	// the invited player gets the guild's offer (message type 31) to confirm
			{
				string n = x.R.Str(); var a = Find(0, n); var g = x.A.Guild;
				byte r = g == null ? (byte)1 : a == null ? NotFound : a.Guild != null ? (byte)4 : (byte)0;
				if (r == 0) a.Msgs.Add(new Msg { Id = Next(), Type = 31, Ref = g.Id, From = x.A, Text = g.Name });
				x.W.U8(r).Str(n);
			};
			H["RL_ENTERGUILD"] = x =>
			{
				uint id = x.R.U32(); var g = guilds.Find(p => p.Id == id);
				if (g == null || x.A.Guild != null) { x.W.U8(g == null ? 1 : 2); return; }
				if (!g.Entries.Contains(x.A)) g.Entries.Add(x.A);
				MemberShort(x.W.U8(0).U32(g.Master.Id), x.A);
			};
			H["RL_ACCEPTGUILD"] = x =>
			{
				var a = Find(x.R.U32()); var g = x.A.Guild;
				if (g == null || a == null || !g.Entries.Remove(a) || a.Guild != null) { x.W.U8(1); return; }
				a.Msgs.Add(new Msg { Id = Next(), Type = 31, Ref = g.Id, From = x.A, Text = g.Name });	// the applicant confirms with RL_ACCEPTOKGUILD
				MemberShort(x.W.U8(0).U32(g.Master.Id), a);
			};
			H["RL_ACCEPTOKGUILD"] = x =>
			{
				uint msg = x.R.U32(), id = x.R.U32(); var g = guilds.Find(p => p.Id == id);
				if (g == null || x.A.Guild != null) { x.W.U8(g == null ? 1 : 2); return; }
				g.Members.Add(x.A); g.Entries.Remove(x.A); x.A.Guild = g;
				x.A.Msgs.Where(m => m.Id == msg).ToList().ForEach(m => m.Status = 2);
				GuildRec(x.Also(MYGUILDINFO).U8(0), g);	// the new member's guild, as at login
				MemberShort(x.W.U8(0).U32(g.Master.Id), x.A);
			};
			H["RL_GUILDNOTICE"] = x => { string s = x.R.Str(); if (x.A.Guild != null) x.A.Guild.Notice = s; x.W.U8(x.A.Guild != null ? 0 : 1).Str(s); };
			H["RL_CHANGEGUILDDESCRIPTION"] = x => { string s = x.R.Str(); if (x.A.Guild == null) x.W.U8(1); else x.W.U8(0).Str(x.A.Guild.Desc = s); };
			H["RL_ENTERGUILDROOM"] = x => x.W.U8(x.A.Guild == null ? 1 : 0).U32(0);	// sent with or without a guild; the others hear who came, the sender no one
			H["RL_LEAVEGUILDROOM"] = x => x.W.U8(x.A.Guild == null ? 1 : 0).U32(0);
			H["RL_CHANGEGUILDMEMBERLEVEL"] = x =>	// the master gives another member a grade
			{
				var a = Find(x.R.U32()); byte grade = x.R.U8(); var g = x.A.Guild;
				bool ok = g != null && g.Master == x.A && a != x.A && g.Members.Contains(a);
				if (ok) g.Grades[a] = grade;
				x.W.U8(ok ? 0 : 1).U32(a?.Id ?? 0).U8(grade);
			};
			H["RL_GUILDCOMMENTLIST"] = x =>
			{
				var w = x.A.Guild?.Wall; x.W.U8(0).U16(x.R.U8()).U8(1).U16(w?.Count ?? 0); w?.ForEach(c => GCmtRec(x.W, c));
			};
			H["RL_ADDGUILDCOMMENT"] = x =>
			{
				var c = new Cmt { Id = Next(), From = x.A, Text = x.R.Str() };
				if (x.A.Guild == null) { x.W.U8(1); return; }
				x.A.Guild.Wall.Add(c); GCmtRec(x.W.U8(0), c);
			};
			// guild missions: the other members' open missions, listed for help; helping starts a battle
			H["RL_GUILDMISSIONLIST"] = x =>
			{
				var l = GuildMissions(x.A).ToList();
				x.W.U8(0).U16(1).U8(1).U16(l.Count);
				foreach (var (a, m) in l)
					x.W.U32(a.Id).U8(0).U8(m.Status).U32(GmId(a, m)).U16(m.Tpl).U8(m.Type).U32(m.Target).Str(a.Elder).U16(1).U8(m.Status)
						.U16(5).U16(0).U32(10).U32(50).U16(1).U16(1).Str(a.Bro.Name).U16(0).U16(0).U32(0);
			};
			H["RL_GUILDUPDATEMISSION"] = x =>
			{
				uint id = x.R.U32();
				if (!GuildMissions(x.A).Any(p => GmId(p.A, p.M) == id)) { x.W.U8(1); return; }
				x.A.Fight = new Fight { Foe = 100 };	// the member's brother, fought as the battle (BT_ATTACK) counts it
				x.W.U8(0).U32(id).U8(3).U32(10).U16(1).U16(100).U16(100).U16(0).U16(10).U16(10).U16(0).U16(0).U8(0);	// status, exp, brother power, no equipment
			};
			H["RL_GUILDMISSIONRESULT"] = x =>
			{
				uint id = x.R.U32(); byte st = x.R.U8(); var m = GuildMissions(x.A).FirstOrDefault(p => GmId(p.A, p.M) == id).M;
				if (m != null) m.Status = st;
				if (m != null && st == 10) { GainExp(x, true, 10); Progress(x, BattlesWon, 1); }	// the EXP RL_GUILDUPDATEMISSION offered
				x.W.U8(m != null ? 0 : 4).U32(id).U8(st).U32(m != null && st == 10 ? 50 : 0);
			};
			H["RL_GUILDCHALLENGEMISSION"] = x =>
			{
				if (x.A.Guild == null) { x.W.U8(4); return; }	// FAIL_NOENTER
				x.A.Fight = new Fight { Foe = 100 };
				x.W.U8(0).U32(Next()).U16(1).U16(1).U32(10).U32(50).U16(100).U16(10);
			};
			H["RL_GUILDCHALLENGEMISSIONRESULT"] = x => { byte r = x.R.U8(); x.W.U8(x.A.Guild == null ? 3 : 0).U16(r == 0 ? 10 : 0).U16(r == 0 ? 10 : 0).U8(r).U16(1); };

			// area: maps held by guilds
			H["IF_MAPOCCUPATIONLIST"] = x => { x.W.U16(maps.Count); foreach (var kv in maps) x.W.U16(kv.Key).U32(kv.Value.Id).U8(0).U32(0); };
			H["IF_MAPOCCUPATIONINFO"] = x =>
			{
				ushort map = x.R.U16(); x.W.U16(map);
				if (!maps.TryGetValue(map, out var g)) { x.W.U32(0); return; }
				x.W.U32(g.Id).U32(0).Str(g.Name).U32(g.Master.Id).Str(g.Master.Elder).U16(1).U32(guilds.IndexOf(g) + 1)
					.U16(g.Members.Count).U16(maps.Count(kv => kv.Value == g)).U8(0).T6(g.Created);
			};
			H["EC_BUYMAP"] = x =>	// a free place for a guild, for its PlaceTemplate.txt cost in gold (2: not enough)
			{
				ushort map = x.R.U16();
				byte r = x.A.Guild == null || maps.ContainsKey(map) ? (byte)1 : !Pay(x, (uint)Tables.Row("PlaceTemplate", map).Num("m_dwBuyCost")) ? NoGold : (byte)0;
				if (r == 0) maps[map] = x.A.Guild;
				x.W.U8(r).U16(map);
			};
			H["RL_GUILDBATTLEAPPLY"] = x =>	// a war declared on another guild's place (1: not possible); its master gets the offer (message 40)
			{
				ushort map = x.R.U16(); maps.TryGetValue(map, out var g); bool ok = x.A.Guild != null && g != null && g != x.A.Guild;
				if (ok) { var w = new War { Id = Next(), Map = map, Occ = g, Chal = x.A.Guild }; wars.Add(w); g.Master.Msgs.Add(new Msg { Id = Next(), Type = 40, Ref = w.Id, From = x.A, Text = x.A.Guild.Name }); }
				x.W.U8(ok ? 0 : 1).U16(map).U32(0);
			};
			H["RL_GUILDBATTLEACCEPT"] = x =>	// the place's master answers the offer: 1 the war starts, 3 it is refused
			{
				uint id = x.R.U32(); byte type = x.R.U8(); var w = wars.Find(p => p.Id == id && !p.On && p.Occ.Master == x.A);
				if (w == null) { x.W.U8(1).U32(0).U8(type); return; }
				x.A.Msgs.Where(m => m.Type == 40 && m.Ref == id).ToList().ForEach(m => m.Status = (byte)(type == 1 ? 2 : 9));
				if (type == 1) { w.On = true; w.Start = DateTime.Now; After(x, WARSTART).U32(w.Id); WarInfo(x, w); } else wars.Remove(w);
				x.W.U8(0).U32(0).U8(type);
			};
			H["BT_GUILDBATTLEATTACK"] = x =>	// a member of one side fights a member of the other
			{
				x.R.U8(); uint id = x.R.U32(); var w = WarOf(x.A); var foe = Find(id);
				if (w == null || foe?.Bro == null || foe.Bro.Id != id || foe.Guild != (w.Occ == x.A.Guild ? w.Chal : w.Occ)) { x.W.U8(1).U32(id); return; }
				x.A.Fight = new Fight { Foe = foe.Bro.Hp };
				PowerRec(x.W.U8(0).U32(id), foe.Bro).U8(0);
			};
			H["BT_GUILDBATTLERESULT"] = x =>	// 0 won, else lost; both sides' scores go to the fighter (IF_GUILDBATTLESCORE)
			{
				x.R.U8(); uint id = x.R.U32(); bool won = x.R.U8() == 0; var w = WarOf(x.A); var foe = Find(id);
				x.A.Fight = null;
				if (w == null || foe?.Bro == null || x.A.Bro == null) { x.W.U8(9).U8(0).U32(0).U32(0).Str(""); return; }
				var (win, lose) = won ? (x.A, foe) : (foe, x.A);
				if (won) Progress(x, BattlesWon, 1);
				w.Score[win] = (w.Score.GetValueOrDefault(win).W + 1, w.Score.GetValueOrDefault(win).L);
				w.Score[lose] = (w.Score.GetValueOrDefault(lose).W, w.Score.GetValueOrDefault(lose).L + 1);
				var s = WarResult(After(x, WARSCORE), w);
				Score(Score(s, w, x.A), w, foe);
				x.W.U8(0).U8(0).U32(win.Bro.Id).U32(lose.Bro.Id).Str(lose.Bro.Name);
			};
			H["RL_GIVEUPMAPOCCUPATION"] = x =>
			{
				ushort map = x.R.U16(); bool ok = maps.TryGetValue(map, out var g) && g == x.A.Guild && maps.Remove(map);
				x.W.U8(ok ? 0 : 1).U16(map);
			};
		}
	}
}

// Stand-in for the game's auth and session servers: schedules, missions, revenge and bounties, survival, and the
// battle itself (the server keeps the opponent's and the elder's HP; the client's hits only report damage).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
	// A fight under way: the opponent's HP left.
	sealed class Fight { public int Foe; }
	sealed class Bounty { public uint Id; public Account On; public List<(Account By, uint Money)> By = new List<(Account, uint)>(); }
	sealed class RevLog { public Account Who; public byte Type, Result; public DateTime Time = DateTime.Now; }
	sealed class Evt { public uint Id; public ushort Tpl; public string Name; public DateTime Time = DateTime.Now; }	// Name: whom a type-2 event met

	sealed partial class Game
	{
		// AP is full again at each login; 40 pays one revenge attack. An elder of level 5 may choose schedule courses.
		internal const ushort ApMax = 40, ElderLevel = 5;
		internal const byte NpcTarget = 3, BrotherTarget = 2;	// Mission.m_bTargetType: MISSION_TARGET.NPC / TROOPER
		internal const ushort SchedTime = 600, SchedStep = 300;	// a place's time; what a ping takes off it
		// eREQUEST_TYPE, the kind of attack a revenge-log line shows: a revenge mission won (the challenge's accept reads
		// UIMessage_6), an attack from the enemy list (its button reads UICommunity_49), a bounty taken (UICommunity_18).
		const byte RqRevenge = 1, RqAmbush = 2, RqWanted = 3;
		const byte ObjectTypeError = 4, AlreadyHostile = 21;	// MESSAGERESULT
		const ushort UPDATEHOSTILE = 10001;	// RL_UPDATEHOSTILE_ACK, pushed when a reconcile is accepted
		// Answers pushed before the one asked for.
		const ushort SCHEDULELIST = 8741, SCHEDULETIME = 8769, UPDATESCHEDULE = 8473, SCHEDULERESULT = 8491, BROTHERSTATUS = 8489,
			NEWEVENT = 8751, CHANGEAPINFO = 8481, MISSIONATTACK = 9487, SURVIVALRANKINFO = 8885;
		readonly List<Bounty> bounties = new List<Bounty>();

		// A player's missions are numbered 1, 2, ... (the mission screen names each slot by its id).
		static uint MisId(Account a) => a.Missions.Count == 0 ? 1 : a.Missions.Max(m => m.Id) + 1;

		static int FoeHp(int level) => 100 + 30 * level;	// the client's fallback for a foe of that level (balance table)

		// A mission's AP: MissionTemplate m_wUseAp, 5 where the row has none (the client's default). The template holds no
		// level, EXP or gold: those are its NPC's (NpcTemplate of m_wNpcType).
		static ushort MisAp(Mis m) { long ap = Tables.Row("MissionTemplate", m.Tpl).Num("m_wUseAp"); return (ushort)(ap == 0 ? 5 : ap); }
		static XElement MisNpc(Mis m) => Tables.Row("NpcTemplate", (ushort)Tables.Row("MissionTemplate", m.Tpl).Num("m_wNpcType"));

		ushort MisLevel(Mis m) => m.Type == NpcTarget ? (ushort)MisNpc(m).Num("m_wLevel") : Find(m.Target)?.Bro?.Level ?? 1;

		W MisRec(W w, Mis m)
		{
			w.U32(m.Id).U16(m.Tpl).U8(m.Type).U32(m.Target);
			if (m.Type != NpcTarget) w.Str(m.Name);	// an NPC's name comes from the client's NPC table
			var npc = MisNpc(m);
			return w.U16(MisLevel(m)).U8(m.Status).U16(MisAp(m)).U16(0).U32((uint)npc.Num("m_dwExp")).U32((uint)npc.Num("m_dwMoney"));
		}

		static W SchedRec(W w, Sched s) => w.U32(s.Id).U16(s.Tpl).U8(s.Status).U16(s.Remain).T6(s.Start);
		static W FoeRec(W w, Account f) => w.U32(f.Id).Str(f.Elder).U16(1000).U8(0).U32(0);
		static W EvtRec(W w, Evt e) => w.U32(e.Id).U16(e.Tpl).U8(0).U32(0).U16(1).U16(0).U32(10).U32(20).T7(e.Time);
		// MY_BROTHERSTATUS: happiness, boredom, attack power, angel and devil points as the brother info sends them, his side, his status.
		static W BroStatus(W w, Bro b) => w.U8(0).U32(b.Id).U16(50).U16(0).U16(10).U16(0).U16(0).U8(b.Side).U16(b.Status);
		static W PowerRec(W w, Bro b) => w.U16(b.Level).U16(b.Hp).U16(b.HpMax).U16(b.Status).U16(10).U16(10).U16(0).U16(0);
		static W BountyRec(W w, Bounty b)
		{
			w.U32(b.Id).U32(b.On.Id).Str(b.On.Elder).U16(b.On.Level).U32(b.By.Sum(p => p.Money)).U32(10).U16(600).U16(b.By.Count);
			b.By.ForEach(p => w.U32(p.By.Id).Str(p.By.Elder).U32(p.Money));
			return w;
		}

		static void UseAp(Ctx x, int n)
		{
			x.A.Ap = (ushort)Math.Max(0, x.A.Ap - n);
			x.Also(CHANGEAPINFO).U8(0).U8(0).U16(n).U16(x.A.Ap).U16(ApMax);
		}

		static void Earn(Ctx x, long gold) { x.A.Gold += gold; MoneyPush(x, gold); }

		// EXP won by the player's elder (elder) or brother, as the answer that reports it says: the EXP update, then a
		// level-up (and a gift to take) each time the EXP reaches the next level's.
		void GainExp(Ctx x, bool elder, uint exp)
		{
			var a = x.A; var b = a.Bro;
			if (exp == 0 || !elder && b == null) return;
			uint total = elder ? a.Exp += exp : b.Exp += exp;
			Head(x.Also(OBJECTEXP), a, elder).U32(exp).U64(total);
			while (total >= LevelExp((elder ? a.Level : b.Level) + 1))
			{
				if (elder) a.Level++; else b.Level++;
				a.Gifts[elder ? 1 : 2]++;
				Powers(Head(x.Also(LEVELUP), a, elder), a, elder);
			}
		}

		// A new brother is met by the newest other player's brother: a revenge mission, an enemy and a revenge-log line.
		void Rivals(Ctx x, Account a)
		{
			var r = accounts.LastOrDefault(p => p != a && p.Bro != null);
			if (r != null) Revenge(x, a, r, RqAmbush);
		}

		// A player's brother beaten by another's: a revenge mission against the winner, as well as the attack recorded.
		void Revenge(Ctx x, Account a, Account by, byte type)
		{
			a.Missions.Add(new Mis { Id = MisId(a), Tpl = 1, Type = BrotherTarget, Target = by.Bro.Id, Name = by.Bro.Name });
			Attacked(x, a, by, type);
		}

		void Attacked(Ctx x, Account victim, Account by, byte type)
		{
			if (!victim.Foes.Contains(by)) victim.Foes.Add(by);
			by.Notoriety++;	// attacks won: the notoriety ranking
			victim.RevLogs.Insert(0, new RevLog { Who = by, Type = type, Result = 1 });
			x.Tell(victim, ALERT).U16(1);	// MY_ALERT 1: the brother is being attacked
		}

		// The event of a place (0: none): the one whose m_wRoomID is the schedule template's room, as the client relates them.
		static ushort PlaceEvent(ushort sched)
		{
			long room = Tables.Row("ScheduleTemplate", sched).Num("m_wRoomID");
			return room == 0 ? (ushort)0 : Tables.Rows("EventTemplate").FirstOrDefault(kv => kv.Value.Num("m_wRoomID") == room).Key;
		}

		// A ping ends half of the running place; a place done brings its event and the next place, the last one the result.
		void Tick(Ctx x)
		{
			var a = x.A; var s = a?.Scheds.Find(p => p.Status == 1);
			if (s == null) return;
			if ((s.Remain -= SchedStep) > 0) { x.Also(SCHEDULETIME).U32(s.Id).U16(s.Remain); return; }
			s.Status = 3;
			x.Also(UPDATESCHEDULE).U8(0).U32(s.Id).U16(s.Tpl).U8(3);
			ushort ev = PlaceEvent(s.Tpl);
			if (ev != 0)
			{
				var e = new Evt { Id = Next(), Tpl = ev };
				// a type-2 event met someone ("$$b"): the newest other player's brother, as in Rivals
				if (Tables.Row("EventTemplate", ev).Num("m_bType") == 2) e.Name = accounts.LastOrDefault(p => p != a && p.Bro != null)?.Bro.Name ?? "";
				a.Events.Add(e);
				var w = EvtRec(x.Also(NEWEVENT), e);
				if (e.Name != null) w.Str(e.Name);
			}
			var next = a.Scheds.Find(p => p.Status == 0);
			if (next != null) { next.Status = 1; x.Also(UPDATESCHEDULE).U8(0).U32(next.Id).U16(next.Tpl).U8(1); return; }
			int n = a.Scheds.Count;
			Earn(x, 20 * n); GainExp(x, false, (uint)(10 * n));
			x.Also(SCHEDULERESULT).U16(a.Scheds.Count(p => PlaceEvent(p.Tpl) != 0)).U16(0).U32(10 * n).U32(20 * n).U8(0).U32(n).T7(DateTime.Now);
			a.Scheds.Clear(); a.Course = 0; a.Bro.Status = 0;
			BroStatus(x.Also(BROTHERSTATUS), a.Bro);
			Head(x.Also(OBJECTSTATUS), a, false).U16(0);	// the brother home again: the client redraws the home screen (the result panel)
		}

		void Battle()
		{
			H["MY_PING"] = x => { x.W.U32(x.R.U32()); Tick(x); EndWar(x); };
			// ---- schedules ----
			H["MY_MAKESCHEDULE"] = x =>
			{
				var a = x.A;
				ushort course = x.R.U16(); int n = x.R.U8();
				if (a.Bro == null || a.Bro.Status != 0) { x.W.U8(2); return; }
				if (n == 0) { x.W.U8(4); return; }	// no place to go
				a.Course = course; a.Scheds.Clear();
				for (int i = 0; i < n; i++) a.Scheds.Add(new Sched { Id = Next(), Tpl = x.R.U16(), Status = (byte)(i == 0 ? 1 : 0), Start = DateTime.Now });
				a.Bro.Status = 16;
				Scheds(x.Also(SCHEDULELIST), a);	// the places by their ids, the first one running
				x.W.U8(0).U16(0);
			};
			H["MY_CANCELSCHEDULE"] = x =>
			{
				var a = x.A;
				if (a.Bro == null || a.Bro.Status == 0) { x.W.U8(11); return; }	// nothing under way
				a.Scheds.Clear(); a.Course = 0; a.Bro.Status = 0;
				x.W.U8(0);
			};
			H["IF_SCHEDULELIST"] = x => Scheds(x.W, x.A);
			H["IF_EVENTLIST"] = x =>
			{
				x.W.U16(x.A.Events.Count); x.A.Events.ForEach(e => EvtRec(x.W, e));
				var met = x.A.Events.FindAll(e => e.Name != null);
				x.W.U16(met.Count); met.ForEach(e => x.W.U32(e.Id).Str(e.Name));	// the names of the type-2 events
			};
			// ---- missions: opened, persuaded, threatened (it fights back), attacked, checked, won or lost ----
			H["IF_MISSIONLIST"] = x => { x.W.U16(0).U16(x.A.Missions.Count); x.A.Missions.ForEach(m => MisRec(x.W, m)); };
			H["IF_UPDATEMISSION"] = x =>
			{
				var a = x.A; uint id = x.R.U32(); byte st = x.R.U8();
				var m = a.Missions.Find(p => p.Id == id);
				if (m == null) { x.W.U8(1).U32(id).U8(st); return; }	// the client drops it
				byte to; int ap = 0;
				switch (st)
				{
					case 0: to = 1; break;
					case 1: to = 10; ap = 8; break;	// persuaded: the client's fixed 8
					case 2: to = 5; ap = MisAp(m) + 3; break;	// threatened: the mission's AP + 3, as UIMission shows
					case 3: case 4: to = 5; ap = MisAp(m); break;
					case 5: to = 10; ap = MisAp(m); break;
					case 9: case 10: to = st; break;
					case 20:	// the Naram shortcut, priced as UIMissionList prices it: cost 1, or 2 (3 for an NPC of type 3) above the elder's level
						uint cost = Costs.First(c => c.Id == (a.Level >= MisLevel(m) ? 1 : MisNpc(m).Num("m_bType") == 3 ? 3 : 2)).Cost;
						if (a.Cash < cost) { x.W.U8(NoCash).U32(id).U8(st); return; }
						a.Cash -= cost; x.Also(Ids.CASHINFO).U32(a.Cash); to = 10; break;
					default: x.W.U8(6).U32(id).U8(st); return;	// not in a state for that
				}
				if (ap > 0) UseAp(x, ap);
				m.Status = to;
				if (st == 10) Progress(x, BattlesWon, 1);	// 10: the fight won (9 lost)
				var rival = m.Type == NpcTarget ? null : Find(m.Target);
				uint exp = (uint)MisNpc(m).Num("m_dwExp");
				if (to == 10)
				{
					GainExp(x, true, st == 1 ? exp + exp * 30 / 100 : exp);	// persuading pays 30% more EXP, as the popup shows
					Earn(x, MisNpc(m).Num("m_dwMoney"));
					if (rival?.Bro != null && a.Bro != null) Revenge(x, rival, a, RqRevenge);	// the beaten brother's player
				}
				if (to != 5) { a.Fight = null; x.W.U8(0).U32(id).U8(to); return; }
				a.Fight = new Fight { Foe = rival?.Bro?.Hp ?? FoeHp(1) };
				if (rival?.Bro != null) PowerRec(x.Also(MISSIONATTACK).U8(0).U32(m.Id).U32(exp), rival.Bro).U8(0);	// a player's brother to fight
				x.W.U8(0).U32(id).U8(to).U16(a.Fight.Foe);
			};
			H["IF_DELMISSION"] = x => { uint id = x.R.U32(); x.W.U8(x.A.Missions.RemoveAll(p => p.Id == id) > 0 ? 0 : 1).U32(id); };
			H["BT_REQUESTMISSION"] = x => { uint id = x.R.U32(); x.A.Missions.RemoveAll(p => p.Id == id); x.W.U8(0).U32(id).U32(x.R.U32()); };
			// ---- the battle: the elder's hits on the foe (type 1) and the foe's on the elder (2 brother, 3 mob) ----
			H["BT_ATTACK"] = x =>
			{
				var a = x.A; byte type = x.R.U8(); uint id = x.R.U32(); byte kind = x.R.U8(), def = x.R.U8(); ushort dmg = x.R.U16();
				byte dead = 0, elderDead = 0;
				if (type == 1) { if (a.Fight != null && (a.Fight.Foe -= dmg) <= 0) { dead = def; a.Fight = null; } }
				else
				{
					bool alive = a.Hp > 0;
					a.Hp = (ushort)Math.Max(0, a.Hp - dmg);
					x.Also(Ids.OBJECTLIFE).U8(1).U32(a.Id).U16(a.Hp).U16(a.HpMax).U8(0);
					if (alive && a.Hp == 0) { elderDead = 1; a.Fight = null; }	// the elder dies once
				}
				x.W.U8(0).U8(kind).U32(id).U8(dead).U8(elderDead).U16(0);
			};
			// ---- enemies, revenge log, revenge attack ----
			H["IF_HOSTILELIST"] = x => { x.W.U16(x.A.Foes.Count); x.A.Foes.ForEach(f => FoeRec(x.W, f)); };
			H["IF_REVENGELOGLIST"] = x =>
			{
				x.W.U8(x.A.RevLogs.Count);
				x.A.RevLogs.ForEach(l => x.W.U32(l.Who.Id).U32(l.Who.Bro?.Id ?? 0).Str(l.Who.Elder).U8(l.Type).U8(l.Result).U16(l.Who.Level).T7(l.Time));
			};
			H["BT_REVENGEATTACK"] = x =>
			{
				x.R.U8(); uint id = x.R.U32();
				var r = Find(id);
				if (r?.Bro == null || r.Bro.Id != id) { x.W.U8(2).U32(id).U32(0); return; }	// not a brother
				const int cost = 40;	// CharacterObject.OnGetApForRevengeAttack: an elder four levels above the brother
				if (x.A.Ap < cost) { x.W.U8(8).U32(id).U32(cost); return; }	// not enough AP; the field carries what is needed
				UseAp(x, cost);
				x.A.Fight = new Fight { Foe = r.Bro.Hp };
				PowerRec(x.W.U8(0).U32(id).U32(10), r.Bro).U8(0);
			};
			H["BT_REVENGERESULT"] = x => Result(x, true);
			// ---- the wanted board ----
			H["IF_WANTEDLIST"] = x =>
			{
				x.R.U8();
				x.W.U8(1).U16(bounties.Count).U8(1).U16(bounties.Count);
				bounties.ForEach(b => BountyRec(x.W, b));
			};
			H["IF_MAKEWANTED"] = x =>
			{
				var a = x.A; uint id = x.R.U32(), money = x.R.U32();
				var t = Find(id); var b = bounties.Find(p => p.On == t);
				byte r = t == null ? (byte)16 : t == a ? (byte)3 : money > a.Gold ? (byte)2 : b != null && b.By.Exists(p => p.By == a) ? (byte)4 : (byte)0;
				if (r != 0) { x.W.U8(r); return; }
				if (b == null) bounties.Add(b = new Bounty { Id = Next(), On = t });
				b.By.Add((a, money));
				Earn(x, -money);
				BountyRec(x.W.U8(0), b);
			};
			H["BT_WANTEDATTACK"] = x =>
			{
				x.R.U32(); uint id = x.R.U32();	// the target, then its bounty
				var b = bounties.Find(p => p.Id == id);
				if (b == null || b.On.Bro == null) { x.W.U8(b == null ? 1 : 8).U32(id); return; }
				if (b.By.Exists(p => p.By == x.A)) { x.W.U8(18).U32(id); return; }	// one's own bounty
				UseAp(x, 10);
				x.A.Fight = new Fight { Foe = b.On.Bro.Hp };
				BoiShort(x.W.U8(0).U32(b.Id), b.On).U8(0);	// the bounty's id: the client looks the bounty up by it
			};
			H["BT_WANTEDRESULT"] = x => Result(x, false);
			// ---- survival: stage after stage of NPCs; a loss ends the run, the best run ranks ----
			H["IF_SURVIVALRANKLIST"] = x =>
			{
				var list = accounts.Where(p => p.Bro != null).OrderByDescending(p => p.Wins).ToList();
				var me = x.A;
				x.Also(SURVIVALRANKINFO).U32(me.Id).Str(me.Elder).U16(me.Level).U32(me.Wins > 0 ? list.IndexOf(me) + 1 : 0).U32(me.Wins).T6(me.WinDate);
				x.W.U16(list.Count);
				for (int i = 0; i < list.Count; i++) x.W.U32(list[i].Id).Str(list[i].Elder).U16(list[i].Level).U32(i + 1).U32(list[i].Wins).T6(list[i].WinDate);
			};
			H["BT_SURVIVALATTACK"] = x =>
			{
				var a = x.A;
				if (a.Bro == null) { x.W.U8(5); return; }	// FAIL_NOBROTHER
				int level = a.Stage + 1;
				a.Fight = new Fight { Foe = FoeHp(level) };
				x.W.U8(0).U32(Next()).U16(a.Stage % 5 + 1).U16(level).U32(10 * level).U32(20 * level).U16(a.Fight.Foe).U16(a.Stage);
			};
			H["BT_SURVIVALRESULT"] = x =>
			{
				var a = x.A; byte won = x.R.U8(); ushort stage = a.Stage;
				if (won == 0)
				{
					Earn(x, 20 * ++a.Stage); GainExp(x, true, 10u * a.Stage); Progress(x, BattlesWon, 1);
					if (a.Stage > a.Wins) { a.Wins = a.Stage; a.WinDate = DateTime.Now; }
				}
				else a.Stage = 0;
				a.Fight = null;
				x.W.U8(0).U8(won).U16(stage);
			};
		}

		void Scheds(W w, Account a) { w.U16(a.Course).U16(a.Scheds.Count); a.Scheds.ForEach(s => SchedRec(w, s)); }

		// A revenge or bounty battle reported: the winner is paid; the loser's player gets an enemy and a log line.
		void Result(Ctx x, bool revenge)
		{
			var a = x.A;
			if (revenge) x.R.U8();
			uint id = x.R.U32(); uint wanted = revenge ? 0 : x.R.U32(); bool won = x.R.U8() == 0;
			var rival = revenge ? Find(id) : bounties.Find(p => p.Id == wanted)?.On;
			a.Fight = null;
			if (rival?.Bro == null || a.Bro == null)
			{
				if (revenge) x.W.U8(9).U8(0).U32(0).U32(0).Str(""); else x.W.U8(9).U32(id);
				return;
			}
			byte kind = revenge ? RqAmbush : RqWanted;
			if (won) Attacked(x, rival, a, kind); else Attacked(x, a, rival, kind);
			if (revenge)
			{
				var (w, l) = won ? (a, rival) : (rival, a);
				if (won) { Earn(x, 10); GainExp(x, true, 10); Progress(x, BattlesWon, 1); }	// the EXP the result reports
				x.W.U8(0).U8(0).U32(w.Bro.Id).U32(l.Bro.Id).Str(l.Bro.Name).U32(10).U8(0).U8(0);
				return;
			}
			var b = bounties.Find(p => p.Id == wanted);
			if (!won || b == null) { x.W.U8(9).U32(id); return; }
			uint money = (uint)b.By.Sum(p => p.Money);
			bounties.Remove(b);
			Earn(x, money); GainExp(x, true, 10); Progress(x, BattlesWon, 1);
			x.W.U8(0).U32(id).Str(rival.Elder).U32(money).U32(10);
		}
	}
}

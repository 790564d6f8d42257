// Stand-in for the game's auth and session servers: player market, lucky card, gift/random boxes, naram recharge.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	sealed class Listing { public Item It; public Account Seller; public uint Cost; public byte Market; public DateTime End; }

	sealed partial class Game
	{
		// Pushed answers: my market listings, a gift-box item, a random-box (lotto) item.
		const ushort MyMarketList = 8511, GetItem = 8895, GetRandomItem = 8929;
		const ushort GiftBox = 1012, LuckyPouch = 1021;	// type 56 kind 1 (gift choice) and kind 2 (lotto card)
		static readonly ushort[] Prizes = { 1010, 1005, 1002 };	// lucky card and box prizes, in turn
		const int MarketPage = 15;
		const byte Normal = 0;	// every item's grade (its m_bData[0]), as ItemRec sends it
		const string CashShopPage = "http://127.0.0.1/naram";	// web shop the recharge opens; nothing is ever paid
		readonly List<Listing> market = new List<Listing>();
		readonly HashSet<Account> luckyTaken = new HashSet<Account>();
		int prize;

		// UIShopIndividual market types: 1 weapon, 2 armour (types 2-9), 3 accessory (10, 11), 4 consumable.
		static byte MarketOf(ushort r)
		{
			byte t = Tpl(r).Type;
			return t == 1 ? (byte)1 : t >= 2 && t <= 9 ? (byte)2 : t == 10 || t == 11 ? (byte)3 : (byte)4;
		}

		// TradeMarketItem.GetInfoPacket: u16 ref, u32 seller, seller name, u32 cost, u32 minutes left, ITEM.
		static W ListingRec(W w, Listing l) =>
			ItemRec(w.U16(l.It.Ref).U32(l.Seller.Id).Str(l.Seller.Elder).U32(l.Cost).U32((uint)Math.Max(0, (l.End - DateTime.Now).TotalMinutes)), l.It);

		static W After(Ctx x, ushort id) { var w = new W(); x.After.Add((id, w)); return w; }

		void Shop()
		{
			H["EC_SEARCHTRADEITEM"] = x =>
			{
				byte type = x.R.U8(), itemType = x.R.U8(), grade = x.R.U8(); ushort low = x.R.U16(), high = x.R.U16(); int page = Math.Max((int)x.R.U8(), 1);
				var mine = market.Where(l => l.Seller == x.A).ToList();
				var my = x.Also(MyMarketList).U16(mine.Count);
				mine.ForEach(l => ListingRec(my, l));
				var found = market.Where(l => l.Market == type && (itemType == 255 || Tpl(l.It.Ref).Type == itemType) && (grade == 255 || grade == Normal)
					&& Tables.Row("ItemTemplate", l.It.Ref).Num("m_wLevel") is long lv && lv >= low && lv <= high).ToList();
				var shown = found.Skip((page - 1) * MarketPage).Take(MarketPage).ToList();
				x.W.U8(type).U16(found.Count).U16((page - 1) * MarketPage).U8(shown.Count).U16(shown.Count);
				shown.ForEach(l => ListingRec(x.W, l));
			};
			H["EC_ADDMARKETITEM"] = x =>
			{
				byte pos = x.R.U8(); uint id = x.R.U32(), cost = x.R.U32(); ushort hours = x.R.U16();
				var sack = x.A.Sack;
				long fee = (long)(cost / 12000f * 5 * hours);
				if (!sack.Items.TryGetValue(pos, out var it) || it.Id != id) { x.W.U8(1).U32(x.A.Cash); return; }
				if (cost == 0 || x.A.Gold < fee) { x.W.U8(2).U32(x.A.Cash); return; }
				sack.Items.Remove(pos);
				x.Also(Ids.DELITEM).U8(0).U32(sack.Id).U32(id).U8(pos).U32(0);
				if (fee > 0) { x.A.Gold -= fee; MoneyPush(x, fee); }
				var l = new Listing { It = it, Seller = x.A, Cost = cost, Market = MarketOf(it.Ref), End = DateTime.Now.AddHours(hours) };
				market.Add(l);
				ListingRec(x.W.U8(0).U32(x.A.Cash), l);
			};
			H["EC_BUYMARKETITEM"] = x =>
			{
				x.R.U8(); uint id = x.R.U32();
				var l = market.Find(p => p.It.Id == id);
				var sack = x.A.Sack;
				byte r = l == null ? (byte)1 : l.Seller == x.A ? (byte)10 : x.A.Gold < l.Cost ? (byte)2 : sack.Items.Count >= sack.W * sack.H ? (byte)5 : (byte)0;
				if (r == 0)
				{
					market.Remove(l);
					x.A.Gold -= l.Cost; l.Seller.Gold += l.Cost;
					MoneyPush(x, l.Cost);
					PutBack(x, sack, l.It);
					Progress(x, ItemsBought, 1);
				}
				x.W.U8(r).U32(id);
			};
			H["EC_DELMARKETITEM"] = x =>
			{
				x.R.U8(); uint id = x.R.U32();
				var l = market.Find(p => p.It.Id == id && p.Seller == x.A);
				var sack = x.A.Sack;
				if (l == null || sack.Items.Count >= sack.W * sack.H) { x.W.U8(l == null ? 1 : 11); return; }
				market.Remove(l);
				PutBack(x, sack, l.It);
				x.W.U8(0).U8(l.Market).U32(id).U8(1);	// 1 = taken back
			};
			H["IF_LUCKYCARD"] = x => x.W.U8(0).U8(luckyTaken.Contains(x.A) ? 0 : 1);
			H["IF_GETLUCKYCARD"] = x =>
			{
				ushort r = Prizes[prize % Prizes.Length];
				if (luckyTaken.Contains(x.A)) { x.W.U8(1).U16(0); return; }
				var it = Add(x.A.Sack, r, 1);
				if (it == null) { x.W.U8(2).U16(0); return; }
				prize++; luckyTaken.Add(x.A);
				NewItemPush(x, x.A.Sack, it);
				x.W.U8(0).U16(r);
			};
			H["IF_GUIDEMISSIONCOMPLETE"] = x =>
			{
				ushort id = x.R.U16(); var t = Tables.Row("GuideMissionTemplate", id);	// its reward: gold and the elder's EXP
				if (id == x.A.Guide + 1 && t.Num("m_dwRewardMoney") is long g && g > 0)
				{
					x.A.Gold += g;
					x.Also(Ids.MONEYNEW).U8(1).U32(0).U8(0).U32(g).U64((ulong)x.A.Gold);	// mode 0: a gold notice
				}
				if (id == x.A.Guide + 1) GainExp(x, true, (uint)t.Num("m_dwRewardExp"));
				x.W.U8(0).U16(x.A.Guide = Math.Max(x.A.Guide, id));
			};
			// the web-shop path: the client opens the page with these; no naram is credited
			H["IF_PREPARECASHRECHARGE"] = x => x.W.U8(0).U32(x.A.Key).U8(1).U16(x.R.U16()).Str(CashShopPage).U16(1);
		}

		// Gold an item sells for, by the game's rule (Item.GetSellCost): a quarter of its cost, times the amount only for a
		// use-up item (ItemTemplate.CanUseUpItem), at least 1.
		static long SellCost(Item it)
		{
			var t = Tables.Row("ItemTemplate", it.Ref); long type = t.Num("m_bType"), cost = t.Num("m_dwCost");
			bool useUp = type >= 50 && type < 100 || type == 150 && t.Num("m_bKind") != 12 || type == 120;
			return Math.Max(useUp ? cost * it.Amount / (t.Num("m_wAmount") * 4) : cost / 4, 1);
		}

		// The item goes into the first free sack slot, under the same id.
		void PutBack(Ctx x, Inv sack, Item it)
		{
			byte p = 0;
			while (sack.Items.ContainsKey(p)) p++;
			sack.Items[p] = it;
			NewItemPush(x, sack, it);
		}

		// After IM_USEITEM of a box (and its IM_DELITEM when used up): a prize comes, then the gift-choice (IF_GETITEM) or
		// lotto card (IF_GETRANDOMITEM) result.
		void OpenBox(Ctx x, Inv inv, Item box)
		{
			if (box.Ref != GiftBox && box.Ref != LuckyPouch) return;
			var won = Add(x.A.Sack, Prizes[prize++ % Prizes.Length], 1);
			if (won == null) return;
			ItemRec(After(x, Ids.NEWADDITEM).U8(0).U8(2).U32(0).U32(x.A.Sack.Id).U8(PosOf(x.A.Sack, won)).U16(won.Ref), won);
			if (box.Ref == GiftBox) After(x, GetItem).U8(1).U32(won.Id);
			else After(x, GetRandomItem).U8(0).U32(box.Id).U16(box.Ref).U8(0).U32(won.Id);
		}
	}
}

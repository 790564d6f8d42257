// Item and shop codes of the game rules, compared with ItemTemplate bytes (m_bType, m_bCategory1/2,
// m_bUseFlag, m_bCostType, m_bCanSell) and sent in shop packets.

public enum eITEMKIND
{
	ITEMKIND_WEAPON = 1,
	ITEMKIND_DEFENCE,
	ITEMKIND_SUPPORTER,
	ITEMKIND_DESTINY,
	ITEMKIND_MATERIAL,
	ITEMKIND_MERKABA,
	ITEMKIND_USE,
	ITEMKIND_CHARGE,
	ITEMKIND_AREA,
	ITEMKIND_PET,
	ITEMKIND_COSMIC,
	ITEMKIND_MASTER,
	ITEMKIND_LUCKY_CHARM,
}

// The shop's first-level filter (matched against m_bCategory1), numbered as the bag tabs of UIBrotherStatus.ItemListAndPopups.cs read it.
public enum eITEMKIND_CATEGORY2
{
	ITEM_WEAPON_INDEX = 1,
	ITEM_DEFENCE_INDEX = 0,
	ITEM_SUPPORT_INDEX = 4,
	ITEM_EQUIPMENT_INDEX = 0,
	ITEM_ETC_INDEX = 3,
}

// The shop's second-level filter (matched against m_bCategory2), numbered as above.
public enum eITEMKIND_CATEGORY1
{
	ITEM_WEAPON_COMMON_INDEX = 1,
	ITEM_DEFENCE_COMMON_INDEX = 2,
	ITEM_ACCESSRY_COMMON_INDEX = 3,
	ITEM_USE_CONSUMABLE_INDEX = 4,
	ITEM_BULLET_INDEX = 3,
	ITEM_MATERIAL_INDEX = 1,
	ITEM_COSTUME_INDEX = 3,
	ITEM_ATTACH_INDEX = 5,
}

// The shop tabs, numbered as eCatalogType1/eCatalogType2 (Fieldcrast.cs): naram 0, gold 1, guild (GP) 3, star 4.
public enum eIT_CATEGORY1
{
	eIT_CATEGORY1_PREMIUM = 0,
	eIT_CATEGORY1_POTION = 3,
	eIT_CATEGORY1_ATTACKITEM = 1,
	eIT_CATEGORY1_MINIGAME_ITEM = 4,
}

public enum eIT_CATEGORY2
{
	eIT_CATEGORY2_WEAPON = 1,
	eIT_CATEGORY2_DEFENCE = 2,
	eIT_CATEGORY2_RECOVERY = 1,
	eIT_CATEGORY2_BUFF = 2,
	eIT_CATEGORY2_UTIL = 3,
	eIT_CATEGORY2_SYSTEM = 1,
	eIT_CATEGORY2_ITEM = 2,
	eIT_CATEGORY2_COSTUME = 3,
	eIT_CATEGORY2_EVENT = 4,
	eIT_CATEGORY2_RACE_GAME_ITEM = 1,
}

// Bits of ItemTemplate.m_bUseFlag; the market bit is eItemUseFlag_ShowShop.
public enum eIT_FLAG
{
	eIT_FLAG_MARKET = eItemUseFlag.eItemUseFlag_ShowShop,
}

// Temporary stores a market item goes back to when its sale is cancelled.
public enum GMCD_MARKET
{
	GMCD_MARKET_SHOP_INV = 1,
	GMCD_MARKET_TR_INV,
	GMCD_MARKET_ITEM_INV,
	GMCD_MARKET_MON_INV,
}

// ItemTemplate.m_bCostType, numbered as eCostType.
public enum eShopCostType
{
	SHOP_COSTTYPE_CASH = eCostType.eCostType_Cash,
	SHOP_COSTTYPE_GP = eCostType.eCostType_GP,
	SHOP_COSTTYPE_DUPLE = 4,
}

// ItemTemplate.m_bCanSell / m_bCanIndividual.
public enum eShopSellType
{
	SHOP_SELL_ABLE_ALL = 1,
}

// Inventory.GetItemPos answer for an item the bag does not hold.
public enum eITEM_POSITION
{
	INVENTORY_DEST_POSTION = 0xFF,
}

// ItemTemplate.m_bType of mission reward items: 1 weapon, 2/4/5 worn (as UIBrotherStatus reads them).
public enum E_ITEM_TYPE
{
	ITEM_TYPE_EQUIP_WEAPON = 1,
	ITEM_TYPE_EQUIP_ARMOR = 2,
	ITEM_TYPE_EQUIP_AMULET = 4,
	ITEM_TYPE_EQUIP_GIMMICK = 5,
	ITEM_TYPE_QUEST_NORMAL = 12,
	ITEM_TYPE_QUEST_IMPORTANT,
}

public class RandomItemTemplate
{
	// Reward kind of a random box: an item, coins or action points.
	public enum eRandomBoxItemType
	{
		eRandomBoxItemType_TOTAL_ITEM = 0,
		eRandomBoxItemType_COIN,
		eRandomBoxItemType_ACT,
	}
}

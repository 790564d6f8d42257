/*
 * Models one inventory or shop item on the client: a template-backed record that the constructor
 * fills from an ItemTemplate, that GetInfoPacket then fills from a server packet, and that
 * SetDisplyaItemInfo turns into ready-to-draw text. The constructor sorts the item into a
 * special-use category from the template's type, kind and reference ID. GetInfoPacket reads the
 * per-instance values into the fixed-index arrays m_bData and m_wData, and the stat getters read
 * them back by index. At its end GetInfoPacket rebuilds the display strings, which can also be
 * built with an equipped item for comparison. The Set...UIData methods only lay out screen
 * rectangles for the different list views.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Item
{
    /// <summary>
    /// Categories of items that need special handling when used; the constructor picks one from
    /// template fields, and the ESUP property can later replace it.
    /// </summary>
    public enum eSpecialUsedType
    {
        /// <summary>
        /// First member, so it is the default value of _eSUP when the constructor returns early for
        /// a null template.
        /// </summary>
        eSUT_None,

        eSUT_CashGuildWarHealing,
        eSUT_MapOccureTicket,
        eSUT_IncreaseGuildMemberMaximun,
        eSUT_NoticeToGuildMember,
        eSUT_NoticeToAllOnlineUser,

        eSUT_ChangeNickName,
        eSUT_IncreaseInvetorySpace,
        eSUT_GuildWar_AttackDamageUp,
        eSUT_GuildWar_DeffenceDamageUp,
        eSUT_Guild_BlessOfCavin,

        eSUT_Item_RedistributionStat,
        eSUT_Item_EnchantReset,
        eSUT_Item_RandomPresent,
        eSUT_Item_LuckyBag,
        eSUT_Item_ChangeClass,
        eSUT_Item_Animation,
        eSUT_Item_Costume,

        eSUT_LottoItem,
        eSUT_GrowUpItem,

        eSUT_GoldHealing,
        eSUT_APCure,
    };

    public uint m_dwID = 0;  //고유아이디.
    public ushort m_wRefID;  //데이타 리스트 아이디.
    /// <summary>
    /// Source of the static data; most getters dereference it without a null check, so only
    /// GetItemType, GetItemPos and SetDisplyaItemInfo tolerate an item built from a null template.
    /// </summary>
    public ItemTemplate m_pItemTemplate;
    public string m_szName;
    /// <summary>
    /// Stack count for this instance; the constructor sets it to 0, and GetInfoPacket raises a
    /// received 0 to 1.
    /// </summary>
    public ushort m_wAmount;
    /// <summary>
    /// Becomes true only when GetInfoPacket receives the optional detail block (a nonzero count
    /// byte); it is never set back to false there.
    /// </summary>
    public bool m_flagDetail;
    public byte m_bUseFlag;      // 정보에 필요한 추가 사용방법이 1 이라면 패킷이 추가되어서옴
    public byte m_bSocketCount;    // 소켓 몇개있는가?
    /// <summary>
    /// Look socket reference and instance IDs, read from the packet only for equipable items, just
    /// ahead of the regular sockets.
    /// </summary>
    public ushort m_wLookSocketRefID;
    public uint m_dwLookSocketID;

    /// <summary>
    /// Socket slots with a fixed length of 5, indexed in step with m_dwSocketID; entries at or
    /// above m_bSocketCount are never written by GetInfoPacket.
    /// </summary>
    public ushort[] m_wSocketRefID;
    public uint[] m_dwSocketID;
    /// <summary>
    /// Starts as the template price; the detail block in GetInfoPacket overwrites it with the
    /// server's value. GetSellCost does not read it and uses the template price instead.
    /// </summary>
    public uint m_dwCost;
    /// <summary>
    /// Two bytes: index 0 is the grade (also read by GetItemRate and by the type 120 stat formula)
    /// and index 1 is the enhance level shown as "+N".
    /// </summary>
    public byte[] m_bData;
    /// <summary>
    /// Twenty words laid out by position: 0 is attack, defence or HP, 2/4/6/8/10 are Str, Con, Dex,
    /// Int and Cha (or accessory rates), 12 is critical or block rate, 15/16/17 are drop rate, gold
    /// bonus and exp bonus, and 18/19 hold current and maximum durability.
    /// </summary>
    public ushort[] m_wData;
    public uint[] m_dwData;

    public int m_nGrade;           // 아툠계열 방어구 등급
    public int m_nEnhanceGrade;  // 강화등급.
    /// <summary>
    /// Enhance level text such as "+3"; it stays empty when the level is 0.
    /// </summary>
    public string m_szEnhanceGrade;

    public ushort m_wEnhanceCurCount; // 커런트내구도.
    public ushort m_wEnhanceMaxCount;// 맥스 내구도.

    /// <summary>
    /// Built as current + "/" + maximum, for example "35/50"; it is null until GetInfoPacket has
    /// read the detail arrays.
    /// </summary>
    public string m_szEnhanceCount;// 현재내구도/맥스내구도

    /// <summary>
    /// Snapshot fields filled by OnSetPrevPowerData, keeping the main power value, HP and template
    /// from before a change.
    /// </summary>
    public ushort m_wPrevData;		// 이전의 파워
    public ushort m_wPrevHp;      // 이전의 HP
    public ItemTemplate m_pPrevItemTemplate;

    /// <summary>
    /// Screen rectangles filled by SetItemPopupUIData (the Popup ones and m_RectItemAmount) for the
    /// popup list row.
    /// </summary>
    public Rect m_RectItemPopupList;
    public Rect m_RectItemPopupName;
    public Rect m_RectItemAmount;
    public Rect m_RectItemPopupLevel;
    public Rect m_RectItemPopupIcon;
    public Rect m_RectItemPopupEnhanceGrade;
    /// <summary>
    /// Screen rectangles filled by SetShopGeneralUIData and SetShopIndividualUIData; both methods
    /// overwrite the shared ones (list, icon, cost, name, enhance grade).
    /// </summary>
    public Rect m_RectList;
    public Rect m_RectIcon;
    public Rect m_RectName;
    public Rect m_RectCost;
    public Rect m_RectEnhanceGrade;
    public Rect m_RectNew;
    public Rect m_RectLevel;
    public Rect m_RectClass;
    public Rect m_RectGoldIcon;
    public Rect m_RectSeller;
    public Rect m_RectMyItem;

    public bool m_flagNew;
    /// <summary>
    /// Multi-line text built by SetDisplyaItemInfo: stat lines go in m_szItemStatInfo, and power,
    /// effect or description lines go in m_szItemPowerInfo.
    /// </summary>
    public string m_szItemStatInfo;
    public string m_szItemPowerInfo;
    /// <summary>
    /// Comparison strings such as "(+5)", "(-3)" or "(0)", added in the same order as the lines
    /// they belong to, and only when an equipped item is passed in.
    /// </summary>
    public List<string> m_szItemStatGapInfo = new List<string>();
    public List<string> m_szItemPowerGapInfo = new List<string>();
    /// <summary>
    /// Angel and devil requirement text for type 60 and 120 items; it is only written when one of
    /// the template values is nonzero, so otherwise it keeps any earlier value.
    /// </summary>
    public string m_szAngelDevilNeedValue;
    /// <summary>
    /// Incremented by five on each SetDisplyaItemInfo call for non-accessory equipment and reset
    /// only by the constructor.
    /// </summary>
    public int m_nNewLine;

    /// <summary>
    /// Default shown before a seller name is set.
    /// </summary>
    public string m_szSeller = "?";       // 판매자
    public uint m_dwSellerObjectID; // 판매자ID
    private byte _bInventoryPos;              // 0:인벤토리 1:트레이드
    private eSpecialUsedType _eSUP;     //특수한 아이템군 인가?
    /// <summary>
    /// Cached values written by SetDisplyaItemInfo through the out parameters of the getters below;
    /// gap text compares these fields between two items, so both must have had their text built
    /// first.
    /// </summary>
    public ushort m_wHp; // HP( 패킷에) Hp+100
    public ushort m_wAp;
    public ushort m_wRefreshHp;
    public ushort m_wConvinceRate;
    public ushort m_wThreatRate;
    public ushort m_wItemRate;
    public ushort m_wEventRate;
    public ushort m_wGoldRate;
    /// <summary>
    /// Stat cache filled from GetStatInfo; it is zero for accessories and non-equipable items.
    /// </summary>
    public ushort m_wStr;
    public ushort m_wDex;
    public ushort m_wInt;
    public ushort m_wCon;
    public ushort m_wCha;
    /// <summary>
    /// Weapon and protector cache filled from GetPowerInfo; only the side that matches the item
    /// kind is nonzero.
    /// </summary>
    public ushort m_wAtkPwr;
    public ushort m_wDefPwr;
    public ushort m_wBlockingRate;
    public ushort m_wCriticalRate;
    public ushort m_wAtkSpeed;
    public ushort m_wDropRate;
    public ushort m_wIncreaseGold;
    public ushort m_wIncreaseExp;

    /// <summary>
    /// Copies the identity, name, use flag and price from the template, prepares socket storage for
    /// equipment, and sorts the item into a special-use category; it reads no runtime values, which
    /// come later from GetInfoPacket.
    /// </summary>
    public Item(ItemTemplate pItemTemplate)
    {
        m_dwID = 0;
        // With a null template every other field keeps its default, apart from the field
        // initializers (the two gap lists and m_szSeller), which have already run.
        if (null == pItemTemplate)
        {
            return;
        }

        // The amount starts at 0 and stays there until GetInfoPacket reads it, so GetSellCost and
        // GetDisplayName show 0 for an item that has only been constructed.
        m_pItemTemplate = pItemTemplate;
        m_wRefID = pItemTemplate.m_wRefID;
        m_szName = pItemTemplate.m_szName;
        m_wAmount = 0;
        m_flagDetail = false;
        m_bUseFlag = pItemTemplate.m_bUseFlag;
        m_dwCost = pItemTemplate.m_dwCost;
        m_nNewLine = 0;

        m_szEnhanceGrade = string.Empty;

        // Only equipable templates get the two five-slot socket arrays; other items keep them null
        // until GetInfoPacket creates them, which it also does only for equipment.
        if (pItemTemplate.CanEquipItem())
        {
            m_bSocketCount = pItemTemplate.m_bSocketCount;
            m_wLookSocketRefID = 0;
            m_dwLookSocketID = 0;
            if (null == m_wSocketRefID)
            {
                m_wSocketRefID = new ushort[5];
            }
            if (null == m_dwSocketID)
            {
                m_dwSocketID = new uint[5];
            }
        }

        _bInventoryPos = 0;

        // The checks below run in order and the first matching (m_bType, m_bKind) pair wins; for
        // example type 150 with kind 13 gives eSUT_CashGuildWarHealing, while type 150 with kind
        // 14 matches nothing and ends as eSUT_None.
        if (null != m_pItemTemplate)
        {
            if (150 == m_pItemTemplate.m_bType && 13 == m_pItemTemplate.m_bKind)
            {
                // Type 150 holds several categories, told apart by kind: 12, 13, 15, 16, 20, 21
                // and 30.
                _eSUP = eSpecialUsedType.eSUT_CashGuildWarHealing;
            }
            else if (110 == m_pItemTemplate.m_bType && 1 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_MapOccureTicket;
            }
            else if (200 == m_pItemTemplate.m_bType && 1 == m_pItemTemplate.m_bKind)//길드 확장.
            {
                // Type 200 kinds 1 to 3 are the guild and broadcast items; any other kind of type
                // 200 falls through to eSUT_None.
                _eSUP = eSpecialUsedType.eSUT_IncreaseGuildMemberMaximun;
            }
            else if (200 == m_pItemTemplate.m_bType && 2 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_NoticeToGuildMember;
            }
            else if (200 == m_pItemTemplate.m_bType && 3 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_NoticeToAllOnlineUser;
            }
            else if (150 == m_pItemTemplate.m_bType && 12 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_Item_EnchantReset;
            }
            else if (150 == m_pItemTemplate.m_bType && 15 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_ChangeNickName;//change nick name
            }
            else if (150 == m_pItemTemplate.m_bType && 16 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_IncreaseInvetorySpace;
            }
            else if (150 == m_pItemTemplate.m_bType && 20 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_GuildWar_AttackDamageUp;
            }
            else if (150 == m_pItemTemplate.m_bType && 21 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_GuildWar_DeffenceDamageUp;
            }
            else if (150 == m_pItemTemplate.m_bType && 30 == m_pItemTemplate.m_bKind)
            {
                _eSUP = eSpecialUsedType.eSUT_Item_RedistributionStat;
            }
            else if (50 == m_pItemTemplate.m_bType && 1 == m_pItemTemplate.m_bKind ||
                    52 == m_pItemTemplate.m_bType && 1 == m_pItemTemplate.m_bKind)
            {
                // 골드로 채력,ap 채워주는 아이템.
                if (1000 < m_pItemTemplate.m_wRefID && 1005 > m_pItemTemplate.m_wRefID ||
                   1102 == m_pItemTemplate.m_wRefID || 1103 == m_pItemTemplate.m_wRefID ||
                   1105 == m_pItemTemplate.m_wRefID)
                {
                    // Within type 50 or 52 with kind 1, the reference ID decides: 1001 to 1004
                    // (the bounds are exclusive), 1102, 1103 and 1105 give gold healing, for
                    // example reference ID 1003 lands here and 1005 does not.
                    _eSUP = eSpecialUsedType.eSUT_GoldHealing;
                }
                else if (1005 == m_pItemTemplate.m_wRefID || 1100 == m_pItemTemplate.m_wRefID ||
                   1101 == m_pItemTemplate.m_wRefID)
                {
                    // Reference IDs 1005, 1100 and 1101 are the AP variants; for example reference
                    // ID 1104 with type 52 kind 1 matches neither list and becomes eSUT_None.
                    _eSUP = eSpecialUsedType.eSUT_APCure;
                }
                else
                {
                    _eSUP = eSpecialUsedType.eSUT_None;
                }
            }
            else if (56 == m_pItemTemplate.m_bType && 2 != m_pItemTemplate.m_bKind)
            {
                // Type 56 splits on kind 2: every other kind becomes a random present here, and
                // kind 2 is caught further down as the lotto item.
                _eSUP = eSpecialUsedType.eSUT_Item_RandomPresent;
            }
            else if (57 == m_pItemTemplate.m_bType)
            {
                // Type 57 matches on type alone, whatever the kind.
                _eSUP = eSpecialUsedType.eSUT_Item_LuckyBag;
            }
            else if (55 == m_pItemTemplate.m_bType && 36 == m_pItemTemplate.m_bKind)
            {
                // Only kind 36 of type 55 is special; other type 55 kinds end as eSUT_None.
                _eSUP = eSpecialUsedType.eSUT_Guild_BlessOfCavin;
            }
            else if (54 == m_pItemTemplate.m_bType)
            {
                // Types 54, 60 and 120 are also decided by type alone.
                _eSUP = eSpecialUsedType.eSUT_Item_ChangeClass;
            }
            else if (60 == m_pItemTemplate.m_bType)
            {
                _eSUP = eSpecialUsedType.eSUT_Item_Animation;
            }
            else if (120 == m_pItemTemplate.m_bType)
            {
                _eSUP = eSpecialUsedType.eSUT_Item_Costume;
            }
            else if (56 == m_pItemTemplate.m_bType && 2 == m_pItemTemplate.m_bKind)
            {
                // Reached only for type 56 kind 2, because the earlier type 56 check excludes
                // exactly that kind.
                _eSUP = eSpecialUsedType.eSUT_LottoItem;
            }
            else if (58 == m_pItemTemplate.m_bType && 1 == m_pItemTemplate.m_bKind)
            {
                // Only kind 1 of type 58 counts as a grow-up item.
                _eSUP = eSpecialUsedType.eSUT_GrowUpItem;
            }
            else
            {
                _eSUP = eSpecialUsedType.eSUT_None;
            }
        }
        else
        {
            _eSUP = eSpecialUsedType.eSUT_None;
        }
    }

    /// <summary>
    /// Plain accessor; per the field comment, 0 and 1 tell the inventory and trade windows apart,
    /// and nothing in this class checks the value.
    /// </summary>
    public byte BInventoryPos
    {
        get { return _bInventoryPos; }
        set { _bInventoryPos = value; }
    }

    /// <summary>
    /// Exposes the category worked out in the constructor and lets callers replace it; Clone works
    /// the category out again from the template, so a value set here does not carry over.
    /// </summary>
    public eSpecialUsedType ESUP
    {
        get { return _eSUP; }
        set { _eSUP = value; }
    }

    /// <summary>
    /// Copies the current main power word, HP cache and template before an upgrade or replacement.
    /// It needs m_wData, which exists only after GetInfoPacket has read a detail block, otherwise
    /// the m_wData[0] read throws.
    /// </summary>
    public void OnSetPrevPowerData()
    {
        m_wPrevData = m_wData[0];
        m_wPrevHp = m_wHp;
        m_pPrevItemTemplate = m_pItemTemplate;
    }

    /// <summary>
    /// Reads one item record from the packet in fixed order: ID, amount, count byte, then (when the
    /// count is nonzero) use flag, cost, sockets for equipment and a stat block chosen by item
    /// type. It then works out the grade, enhance and durability fields and rebuilds the display
    /// text with no comparison item. Every read moves the packet cursor, so the order here must
    /// match the sender's layout exactly.
    /// </summary>
    public void GetInfoPacket(Packet packet)
    {
        m_dwID = packet.ReadDWord();
        m_wAmount = packet.ReadWord();

        // A received amount of 0 is stored as 1, so single items and stacks of one look the same
        // to the code that follows.
        if (m_wAmount == 0)
        {
            m_wAmount = 1;
        }

        // Acts as a flag: any nonzero value means the optional detail block follows, and 0 means
        // the record ends after the amount.
        byte bCnt = packet.ReadByte();

        if (bCnt > 0)
        {
            m_bUseFlag = packet.ReadByte();
            m_dwCost = packet.ReadDWord();
            m_flagDetail = true;

            // The arrays are created only on first use and reused on later calls; values at
            // indices a later packet does not write keep their old contents.
            if (null == m_bData)
            {
                m_bData = new byte[2];
            }

            if (null == m_wData)
            {
                m_wData = new ushort[20];
            }

            if (null == m_dwData)
            {
                m_dwData = new uint[2];
            }

            // Socket data is present only for equipable templates, so for other items these bytes
            // must not appear in the packet.
            if (null != m_pItemTemplate && m_pItemTemplate.CanEquipItem())
            {
                m_bSocketCount = packet.ReadByte();
                m_wLookSocketRefID = packet.ReadWord();
                m_dwLookSocketID = packet.ReadDWord();

                if (null == m_wSocketRefID)
                {
                    m_wSocketRefID = new ushort[5];
                }
                if (null == m_dwSocketID)
                {
                    m_dwSocketID = new uint[5];
                }
                // Reads one (reference ID, instance ID) pair per socket into the five-slot arrays;
                // the i < 5 test stops the loop at index 5, so a count of 7 reads only five pairs.
                for (byte i = 0; i < m_bSocketCount; ++i)
                {
                    if (i < 5)
                    {
                        m_wSocketRefID[i] = packet.ReadWord();
                        m_dwSocketID[i] = packet.ReadDWord();
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Every listed type reads the same head: grade and enhance bytes, seven words into the
            // even indices 0 to 12, then current and maximum durability into 18 and 19. Types 1,
            // 2/5 and 4 each read one more word; types not listed read no stat block at all.
            switch (GetItemType())
            {
                // Type 1 adds index 15, which GetPowerInfo shows as the weapon drop rate.
                case 1:
                    {
                        m_bData[0] = packet.ReadByte();
                        m_bData[1] = packet.ReadByte();

                        m_wData[0] = packet.ReadWord();
                        m_wData[2] = packet.ReadWord();
                        m_wData[4] = packet.ReadWord();
                        m_wData[6] = packet.ReadWord();
                        m_wData[8] = packet.ReadWord();
                        m_wData[10] = packet.ReadWord();
                        m_wData[12] = packet.ReadWord();

                        m_wData[18] = packet.ReadWord();
                        m_wData[19] = packet.ReadWord();
                        m_wData[15] = packet.ReadWord();
                    }
                    break;
                // Types 2 and 5 add index 16, which GetPowerInfo reports as the gold bonus for
                // these two protector types.
                case 2:
                case 5:
                    {
                        m_bData[0] = packet.ReadByte();
                        m_bData[1] = packet.ReadByte();

                        m_wData[0] = packet.ReadWord();
                        m_wData[2] = packet.ReadWord();
                        m_wData[4] = packet.ReadWord();
                        m_wData[6] = packet.ReadWord();
                        m_wData[8] = packet.ReadWord();
                        m_wData[10] = packet.ReadWord();
                        m_wData[12] = packet.ReadWord();

                        m_wData[18] = packet.ReadWord();
                        m_wData[19] = packet.ReadWord();
                        m_wData[16] = packet.ReadWord();
                    }
                    break;
                // Type 4 adds index 17, which GetPowerInfo reports as the experience bonus for
                // protector types other than 2 and 5.
                case 4:
                    {
                        m_bData[0] = packet.ReadByte();
                        m_bData[1] = packet.ReadByte();

                        m_wData[0] = packet.ReadWord();
                        m_wData[2] = packet.ReadWord();
                        m_wData[4] = packet.ReadWord();
                        m_wData[6] = packet.ReadWord();
                        m_wData[8] = packet.ReadWord();
                        m_wData[10] = packet.ReadWord();
                        m_wData[12] = packet.ReadWord();

                        m_wData[18] = packet.ReadWord();
                        m_wData[19] = packet.ReadWord();
                        m_wData[17] = packet.ReadWord();
                    }
                    break;
                // These types stop after durability, so indices 15 to 17 keep whatever the array
                // already held (zero on a fresh array).
                case 3:
                case 6:
                case 7:
                case 8:
                case 9:
                    {
                        m_bData[0] = packet.ReadByte();
                        m_bData[1] = packet.ReadByte();

                        m_wData[0] = packet.ReadWord();
                        m_wData[2] = packet.ReadWord();
                        m_wData[4] = packet.ReadWord();
                        m_wData[6] = packet.ReadWord();
                        m_wData[8] = packet.ReadWord();
                        m_wData[10] = packet.ReadWord();
                        m_wData[12] = packet.ReadWord();

                        m_wData[18] = packet.ReadWord();
                        m_wData[19] = packet.ReadWord();
                    }
                    break;
                case 10:
                case 11:
                    {
                        m_bData[0] = packet.ReadByte();
                        m_bData[1] = packet.ReadByte();

                        m_wData[0] = packet.ReadWord();
                        m_wData[2] = packet.ReadWord();
                        m_wData[4] = packet.ReadWord();
                        m_wData[6] = packet.ReadWord();
                        m_wData[8] = packet.ReadWord();
                        m_wData[10] = packet.ReadWord();
                        m_wData[12] = packet.ReadWord();

                        m_wData[18] = packet.ReadWord();
                        m_wData[19] = packet.ReadWord();
                    }
                    break;
            }
        }

        if (null != m_pItemTemplate && m_pItemTemplate.m_bType == 120)//repair reset 할경우 바뀐 화폐형태로 인식못하는 문제 수정.
        {
            if (null == m_bData)
            {
                m_bData = new byte[2];
            }
            // This runs even without a detail block, so a type 120 item always has m_bData[0] set
            // for the angel/devil stat calculation in SetDisplyaItemInfo.
            m_bData[0] = m_pItemTemplate.m_bData[0];
        }

        // m_bData is still null here when no detail block has ever arrived and the type is not
        // 120; grade and enhance then keep their old values.
        if (null != m_bData)
        {
            m_nGrade = m_bData[0];
            m_nEnhanceGrade = m_bData[1];
            // A level of 0 leaves m_szEnhanceGrade as it was, so it stays empty only if it was
            // empty before; level 7 gives "+7".
            if (0 < m_bData[1])
            {
                m_szEnhanceGrade = "+" + m_bData[1];  // 강화단계.
            }
        }

        // For example m_wData[18] = 35 and m_wData[19] = 50 give cur 35, max 50 and the text
        // "35/50".
        if (null != m_wData)
        {
            m_wEnhanceCurCount = m_wData[18];   // 내구도 현재값
        }

        if (null != m_wData)
        {
            m_wEnhanceMaxCount = m_wData[19]; // 내구도 최대값
        }
        if (null != m_wData)
        {
            m_szEnhanceCount = m_wData[18] + "/" + m_wData[19];
        }

        // Called with two nulls, so the display strings are rebuilt for this item alone and both
        // gap lists end up empty.
        SetDisplyaItemInfo(null,null);
    }

    /// <summary>
    /// Returns the same byte as m_nGrade; it throws if m_bData has never been created.
    /// </summary>
    public byte GetItemRate()
    {
        return m_bData[0];
    }

    /// <summary>
    /// Returns the enhance level byte, the same value as m_nEnhanceGrade.
    /// </summary>
    public byte GetItemPowerRate()
    {
        return m_bData[1];
    }

    /// <summary>
    /// Prices an item for selling back at a quarter of the template price, taking the stack size
    /// into account for consumables; the result is never below 1.
    /// </summary>
    public uint GetSellCost()
    {
        uint dwCost = 1;
        if (m_pItemTemplate.CanUseUpItem())
        {
            // The template price is taken as the price of a full template stack: price 100,
            // template amount 10, held amount 3 gives 300 / 40 = 7.5, truncated to 7 by the uint
            // cast.
            dwCost = (uint)((m_pItemTemplate.m_dwCost * m_wAmount) / (m_pItemTemplate.m_wAmount * 4));
        }
        else
        {
            // Non-consumables ignore the amount: a price of 3 gives 0 here, and the check below
            // raises it to 1.
            dwCost = m_pItemTemplate.m_dwCost / 4;
        }

        if (0 == dwCost)
        {
            dwCost = 1;
        }

        return dwCost;
    }

    /// <summary>
    /// Reads the template's reference ID, not the m_wRefID copy; the two match unless m_wRefID has
    /// been changed.
    /// </summary>
    public ushort GetRefID()
    {
        return m_pItemTemplate.m_wRefID;
    }

    /// <summary>
    /// With no template this returns 1, so GetInfoPacket would then read a type 1 stat block for
    /// such an item.
    /// </summary>
    public byte GetItemType()
    {
        if (null == m_pItemTemplate)
        {
            return 1;
        }

        return m_pItemTemplate.m_bType;
    }

    /// <summary>
    /// With no template this returns 0.
    /// </summary>
    public byte GetItemPos()
    {
        if (null == m_pItemTemplate)
        {
            return 0;
        }

        return m_pItemTemplate.m_bPos;
    }

    /// <summary>
    /// These two dereference the template directly and throw when it is null.
    /// </summary>
    public byte GetKind()
    {
        return m_pItemTemplate.m_bKind;
    }

    public string GetName()
    {
        return m_pItemTemplate.m_szName;
    }

    /// <summary>
    /// Consumables get a localized name that includes the held amount (format key Item_0, with the
    /// name and m_wAmount); other items use the template's own display name.
    /// </summary>
    public string GetDisplayName()
    {
        if (m_pItemTemplate.CanUseUpItem())
        {
            string szItemName = StringData.GetStringData(StringData.Item_0, m_pItemTemplate.m_szName.ToString(), m_wAmount.ToString());
            return szItemName;
        }

        return m_pItemTemplate.GetDisplayName();
    }

    /// <summary>
    /// Str sits at index 2; these single-stat getters use the same layout as GetStatInfo and throw
    /// before m_wData exists.
    /// </summary>
    public ushort GetStr()
    {
        return m_wData[2];
    }

    public ushort GetDex()
    {
        return m_wData[6];
    }

    public ushort GetInt()
    {
        return m_wData[8];
    }

    /// <summary>
    /// Con sits at index 4, between Str and Dex, matching the packet order of the even indices.
    /// </summary>
    public ushort GetCon()
    {
        return m_wData[4];
    }

    public ushort GetCha()
    {
        return m_wData[10];
    }

    /// <summary>
    /// Fills all five outputs with 0 first, so non-equipable items or items with no detail data yet
    /// come back with zeros instead of failing.
    /// </summary>
    public void GetStatInfo(out ushort wStr, out ushort wDex, out ushort wInt, out ushort wCon, out ushort wCha)
    {
        wStr = 0;
        wDex = 0;
        wInt = 0;
        wCon = 0;
        wCha = 0;

        if (false == m_pItemTemplate.CanEquipItem())
        {
            return;
        }

        if (null != m_wData)
        {
            wStr = m_wData[2];
            wDex = m_wData[6];
            wInt = m_wData[8];
            wCon = m_wData[4];
            wCha = m_wData[10];
        }
    }

    /// <summary>
    /// Index 0 holds attack for weapons and defence for everything else, so exactly one of these
    /// two getters returns it.
    /// </summary>
    public ushort GetAtkPwr()
    {
        if (m_pItemTemplate.IsWeapon())
        {
            return m_wData[0];
        }

        return 0;
    }

    public ushort GetDefPwr()
    {
        if (m_pItemTemplate.IsWeapon())
        {
            return 0;
        }

        return m_wData[0];
    }

    /// <summary>
    /// Index 12 holds block rate for non-weapons and critical rate for weapons, on the same pattern
    /// as index 0.
    /// </summary>
    public ushort GetBlockingRate()
    {
        if (m_pItemTemplate.IsWeapon())
        {
            return 0;
        }

        return m_wData[12];
    }

    public ushort GetCriticalRate()
    {
        if (m_pItemTemplate.IsWeapon())
        {
            return m_wData[12];
        }

        return 0;
    }


    /// <summary>
    /// Collects the power values for equipment, all zero by default. The weapon and protector
    /// checks are separate, so an equipable item that is neither still returns all zeros.
    /// </summary>
    public void GetPowerInfo(out ushort wAtkPwr, out ushort wDefPwr, out ushort wBlockingRate,
                            out ushort wCriticalRate, out ushort wDropRate, out ushort wIncreaseGold,
                            out ushort wIncreaseExp)
    {
        wAtkPwr = 0;
        wDefPwr = 0;
        wBlockingRate = 0;
        wCriticalRate = 0;
        wDropRate = 0;
        wIncreaseGold = 0;
        wIncreaseExp = 0;

        if (false == m_pItemTemplate.CanEquipItem())
        {
            return;
        }

        // Weapons report attack from 0, critical from 12 and drop rate from 15, the extra word
        // that type 1 reads in GetInfoPacket.
        if (m_pItemTemplate.IsWeapon() && null != m_wData)
        {
            wAtkPwr = m_wData[0];
            wCriticalRate = m_wData[12];
            wDropRate = m_wData[15];
        }

        // Protectors report defence from 0 and block from 12, plus one type-dependent bonus.
        if (m_pItemTemplate.IsProtector() && null != m_wData)
        {
            wDefPwr = m_wData[0];
            wBlockingRate = m_wData[12];

            // Types 2 and 5 read their bonus from 16 and all other protector types from 17; for
            // example a type 4 item with m_wData[17] = 8 gets wIncreaseExp = 8 and wIncreaseGold =
            // 0.
            if (2 == m_pItemTemplate.m_bType || 5 == m_pItemTemplate.m_bType)
            {
                wIncreaseGold = m_wData[16];
            }
            else
            {
                wIncreaseExp = m_wData[17];
            }
        }
    }

    /// <summary>
    /// For accessories the even indices 0 to 12 are read again as HP, AP, HP regeneration,
    /// convince, threat, item rate and event rate, in that order.
    /// </summary>
    public void GetAccessoryPowerInfo(out ushort wHp, out ushort wAp, out ushort wRefreshHp,
                                     out ushort wConvinceRate, out ushort wThreatRate, out ushort wItemRate,
                                     out ushort wEventRate)
    {
        wHp = 0;
        wAp = 0;
        wRefreshHp = 0;
        wConvinceRate = 0;
        wThreatRate = 0;
        wItemRate = 0;
        wEventRate = 0;

        // Non-accessories and items with no detail data return all zeros.
        if (false == m_pItemTemplate.IsAccessory() || null == m_wData)
        {
            return;
        }

        wHp = m_wData[0];
        wAp = m_wData[2];
        wRefreshHp = m_wData[4];
        wConvinceRate = m_wData[6];
        wThreatRate = m_wData[8];
        wItemRate = m_wData[10];
        wEventRate = m_wData[12];
    }

    /// <summary>
    /// Rebuilds m_szItemPowerInfo, m_szItemStatInfo and the two gap lists from the cached values.
    /// When pEquipItem is given, each shown line also gets a gap entry computed as pInvenItem minus
    /// pEquipItem. pInvenItem is then dereferenced as well, so both must be non-null together and
    /// both must have built their own cache fields before this call.
    /// </summary>
    public void SetDisplyaItemInfo(Item pInvenItem,Item pEquipItem)
    {
        // The gap lists are emptied even on the early return below, while the text fields keep
        // their previous contents in that case.
        m_szItemStatGapInfo.Clear();
        m_szItemPowerGapInfo.Clear();

        if (null == m_pItemTemplate)
        {    
            return;
        }

        // Equipment takes the branch that compares against an equipped item; everything else gets
        // a description built from template data.
        if (m_pItemTemplate.CanEquipItem())
        {
            if (m_pItemTemplate.IsAccessory())
            {
                // Writes straight into the cache fields, so the same values are later available
                // when this item is passed to another item's call as pInvenItem or pEquipItem.
                GetAccessoryPowerInfo(out m_wHp,
                                     out m_wAp,
                                     out m_wRefreshHp,
                                     out m_wConvinceRate,
                                     out m_wThreatRate,
                                     out m_wItemRate,
                                     out m_wEventRate);

                // Each accessory value below adds one line only when it is positive, so a zero
                // stat adds neither a line nor a gap entry.
                m_szItemPowerInfo = string.Empty;

                if (0 < m_wHp)
                {
                    m_szItemPowerInfo = "HP+" + m_wHp.ToString() ;
                    
                    // Gap entries go through three cases so the printed number is always a
                    // non-negative difference: equipped HP 120 against inventory HP 150 gives
                    // "(+30)", and 150 against 120 gives "(-30)".
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wHp > pInvenItem.m_wHp)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wHp - pInvenItem.m_wHp).ToString() + ")");
                        }
                        else if (pEquipItem.m_wHp < pInvenItem.m_wHp)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wHp - pEquipItem.m_wHp).ToString() + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)");
                        }
                    }
                }

                if (0 < m_wAp)
                {
                    // A newline goes in only when the text already has more than one character, so
                    // the first line shown never starts with a break.
                    if (1 < m_szItemPowerInfo.Length)
                    {
                        m_szItemPowerInfo += "\n";
                    }

                    m_szItemPowerInfo = m_szItemPowerInfo + "AP+" +  m_wAp.ToString();
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wAp > pInvenItem.m_wAp)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wAp - pInvenItem.m_wAp).ToString()  + ")");
                        }
                        else if (pEquipItem.m_wAp < pInvenItem.m_wAp)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wAp - pEquipItem.m_wAp).ToString()  + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)"); 
                        }
                    }
                }

                if (0 < m_wRefreshHp)
                {
                    if (1 < m_szItemPowerInfo.Length)
                    {
                        m_szItemPowerInfo += "\n";
                    }

                    // Lines other than the HP and AP ones use localized formats (Item_1 to Item_5)
                    // that take the value as an argument.
                    m_szItemPowerInfo += StringData.GetStringData(StringData.Item_1, m_wRefreshHp.ToString());     
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wRefreshHp > pInvenItem.m_wRefreshHp)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wRefreshHp - pInvenItem.m_wRefreshHp).ToString()  + ")");
                        }
                        else if (pEquipItem.m_wRefreshHp < pInvenItem.m_wRefreshHp)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wRefreshHp - pEquipItem.m_wRefreshHp).ToString()  + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)"); 
                        }
                    }
                }

                if (0 < m_wConvinceRate)
                {
                    if (1 < m_szItemPowerInfo.Length)
                    {
                        m_szItemPowerInfo += "\n";
                    }

                    m_szItemPowerInfo += StringData.GetStringData(StringData.Item_2, m_wConvinceRate.ToString());    
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wConvinceRate > pInvenItem.m_wConvinceRate)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wConvinceRate - pInvenItem.m_wConvinceRate).ToString()  + ")");
                        }
                        else if (pEquipItem.m_wConvinceRate < pInvenItem.m_wConvinceRate)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wConvinceRate - pEquipItem.m_wConvinceRate).ToString()  + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)"); 
                        }
                    }
                }

                if (0 < m_wThreatRate)
                {
                    if (1 < m_szItemPowerInfo.Length)
                    {
                        m_szItemPowerInfo += "\n";
                    }

                    m_szItemPowerInfo += StringData.GetStringData(StringData.Item_3, m_wThreatRate.ToString());
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wThreatRate > pInvenItem.m_wThreatRate)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wThreatRate - pInvenItem.m_wThreatRate).ToString()  + ")");
                        }
                        else if (pEquipItem.m_wThreatRate < pInvenItem.m_wThreatRate)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wThreatRate - pEquipItem.m_wThreatRate).ToString()  + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)"); 
                        }
                    }
                }

                if (0 < m_wItemRate)
                {
                    if (1 < m_szItemPowerInfo.Length)
                    {
                        m_szItemPowerInfo += "\n";
                    }

                    m_szItemPowerInfo += StringData.GetStringData(StringData.Item_4, m_wItemRate.ToString());
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wItemRate > pInvenItem.m_wItemRate)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wItemRate - pInvenItem.m_wItemRate).ToString()  + ")");
                        }
                        else if (pEquipItem.m_wItemRate < pInvenItem.m_wItemRate)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wItemRate - pEquipItem.m_wItemRate).ToString()  + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)"); 
                        }
                    }
                }

                if (0 < m_wEventRate)
                {
                    if (1 < m_szItemPowerInfo.Length)
                    {
                        m_szItemPowerInfo += "\n";
                    }

                    m_szItemPowerInfo += StringData.GetStringData(StringData.Item_5, m_wEventRate.ToString());    
                    if (null != pEquipItem)
                    {
                        if (pEquipItem.m_wEventRate > pInvenItem.m_wEventRate)
                        {
                            m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wEventRate - pInvenItem.m_wEventRate).ToString()  + ")");
                        }
                        else if (pEquipItem.m_wEventRate < pInvenItem.m_wEventRate)
                        {
                            m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wEventRate - pEquipItem.m_wEventRate).ToString()  + ")"); 
                        }
                        else
                        {
                            m_szItemPowerGapInfo.Add("(0)"); 
                        }
                    }
                }


                // The durability line is appended to accessory text whenever it exists, with no
                // separator check of its own.
                if (null != m_szEnhanceCount)
                {
                    m_szItemPowerInfo += StringData.GetStringData(StringData.Item_6, m_szEnhanceCount.ToString());
                }
                // 장신구는 능력치가 없다.              
                m_szItemStatInfo = string.Empty;
            }
            else
            {
                // 방어구인 경우. 스텟정보와 방어력 블록정보.
                GetStatInfo(out m_wStr, out m_wDex, out m_wInt, out m_wCon, out m_wCha);

                GetPowerInfo(out m_wAtkPwr,
                            out m_wDefPwr,
                            out m_wBlockingRate,
                            out m_wCriticalRate,
                            out m_wDropRate,
                            out m_wIncreaseGold,
                            out m_wIncreaseExp);

                if (m_pItemTemplate.IsWeapon()) // 무기인 경우.
                {
                    // Attack starts the weapon text with an assignment; critical and drop rate are
                    // then appended under the same newline rule.
                    m_szItemPowerInfo = string.Empty;
                    if (0 < m_wAtkPwr)
                    {
                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_7, m_wAtkPwr.ToString());
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wAtkPwr > pInvenItem.m_wAtkPwr)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wAtkPwr - pInvenItem.m_wAtkPwr).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wAtkPwr < pInvenItem.m_wAtkPwr)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wAtkPwr - pEquipItem.m_wAtkPwr).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    // The critical rate line gets its gap entry from the same pEquipItem and
                    // pInvenItem caches, so the entries stay in line order.
                    if (0 < m_wCriticalRate)
                    {
                        if (1 < m_szItemPowerInfo.Length)
                        {
                            m_szItemPowerInfo += "\n";
                        }

                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_8, m_wCriticalRate.ToString());   
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wCriticalRate > pInvenItem.m_wCriticalRate)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wCriticalRate - pInvenItem.m_wCriticalRate).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wCriticalRate < pInvenItem.m_wCriticalRate)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wCriticalRate - pEquipItem.m_wCriticalRate).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    if (0 < m_wDropRate)
                    {
                        if (1 < m_szItemPowerInfo.Length)
                        {
                            m_szItemPowerInfo += "\n";
                        }

                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_9, m_wDropRate.ToString());
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wDropRate > pInvenItem.m_wDropRate)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wDropRate - pInvenItem.m_wDropRate).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wDropRate < pInvenItem.m_wDropRate)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wDropRate - pEquipItem.m_wDropRate).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    // Each branch checks for a null durability string before using it.
                    if (null != m_szEnhanceCount)
                    {
                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_6, m_szEnhanceCount.ToString());
                    }
                }
                else // 방어구인 경우.
                {
                    // Protector text: defence (Item_10), block (Item_11), then the gold or exp
                    // bonus, whichever GetPowerInfo filled.
                    m_szItemPowerInfo = string.Empty;
                    if (0 < m_wDefPwr)
                    {
                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_10, m_wDefPwr.ToString());
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wDefPwr > pInvenItem.m_wDefPwr)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wDefPwr - pInvenItem.m_wDefPwr).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wDefPwr < pInvenItem.m_wDefPwr)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wDefPwr - pEquipItem.m_wDefPwr).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    if (0 < m_wBlockingRate)
                    {
                        if (1 < m_szItemPowerInfo.Length)
                        {
                            m_szItemPowerInfo += "\n";
                        }

                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_11, m_wBlockingRate.ToString());    
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wBlockingRate > pInvenItem.m_wBlockingRate)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wBlockingRate - pInvenItem.m_wBlockingRate).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wBlockingRate < pInvenItem.m_wBlockingRate)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wBlockingRate - pEquipItem.m_wBlockingRate).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    // For a type 2 or 5 item only the gold line can appear, since GetPowerInfo
                    // leaves m_wIncreaseExp at zero for those types.
                    if (0 < m_wIncreaseGold)
                    {
                        if (1 < m_szItemPowerInfo.Length)
                        {
                            m_szItemPowerInfo += "\n";
                        }

                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_12, m_wIncreaseGold.ToString());
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wIncreaseGold > pInvenItem.m_wIncreaseGold)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wIncreaseGold - pInvenItem.m_wIncreaseGold).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wIncreaseGold < pInvenItem.m_wIncreaseGold)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wIncreaseGold - pEquipItem.m_wIncreaseGold).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    if (0 < m_wIncreaseExp)
                    {
                        if (1 < m_szItemPowerInfo.Length)
                        {
                            m_szItemPowerInfo += "\n";
                        }

                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_13, m_wIncreaseExp.ToString());
                        if (null != pEquipItem)
                        {
                            if (pEquipItem.m_wIncreaseExp > pInvenItem.m_wIncreaseExp)
                            {
                                m_szItemPowerGapInfo.Add("(-" + (pEquipItem.m_wIncreaseExp - pInvenItem.m_wIncreaseExp).ToString()  + ")");
                            }
                            else if (pEquipItem.m_wIncreaseExp < pInvenItem.m_wIncreaseExp)
                            {
                                m_szItemPowerGapInfo.Add("(+" + (pInvenItem.m_wIncreaseExp - pEquipItem.m_wIncreaseExp).ToString()  + ")"); 
                            }
                            else
                            {
                                m_szItemPowerGapInfo.Add("(0)"); 
                            }
                        }
                    }

                    // The durability text is appended last, straight after the other lines.
                    if (null != m_szEnhanceCount)
                    {
                        m_szItemPowerInfo += StringData.GetStringData(StringData.Item_6,m_szEnhanceCount.ToString());
                    }
                }

                // Unlike the power lines, all five stat lines are always added, zeros included, so
                // a comparison adds exactly five entries to m_szItemStatGapInfo.
                m_szItemStatInfo = string.Empty;
                m_szItemStatInfo = StringData.GetStringData(StringData.Item_30, m_wStr.ToString());
                // This counter is not reset in this method, so it grows by five on every call: 5
                // after the first GetInfoPacket, 10 after a later comparison call.
                m_nNewLine++;
                if (null != pEquipItem)
                {
                    if (pEquipItem.m_wStr > pInvenItem.m_wStr)
                    {
                        m_szItemStatGapInfo.Add("(-" + (pEquipItem.m_wStr - pInvenItem.m_wStr).ToString()  + ")");
                    }
                    else if (pEquipItem.m_wStr < pInvenItem.m_wStr)
                    {
                        m_szItemStatGapInfo.Add("(+" + (pInvenItem.m_wStr - pEquipItem.m_wStr).ToString()  + ")"); 
                    }
                    else
                    {
                        m_szItemStatGapInfo.Add("(0)"); 
                    }
                }

                // Stats are listed as Str, Dex, Int, Con, Cha, which is a different order from
                // their array indices (2, 6, 8, 4, 10).
                m_szItemStatInfo += StringData.GetStringData(StringData.Item_14, m_wDex.ToString());
                m_nNewLine++;
                if (null != pEquipItem)
                {
                    if (pEquipItem.m_wDex > pInvenItem.m_wDex)
                    {
                        m_szItemStatGapInfo.Add("(-" + (pEquipItem.m_wDex - pInvenItem.m_wDex).ToString()  + ")");
                    }
                    else if (pEquipItem.m_wDex < pInvenItem.m_wDex)
                    {
                        m_szItemStatGapInfo.Add("(+" + (pInvenItem.m_wDex - pEquipItem.m_wDex).ToString()  + ")"); 
                    }
                    else
                    {
                        m_szItemStatGapInfo.Add("(0)"); 
                    }
                }

                m_szItemStatInfo += StringData.GetStringData(StringData.Item_15, m_wInt.ToString());
                m_nNewLine++;
                if (null != pEquipItem)
                {
                    if (pEquipItem.m_wInt > pInvenItem.m_wInt)
                    {
                        m_szItemStatGapInfo.Add("(-" + (pEquipItem.m_wInt - pInvenItem.m_wInt).ToString()  + ")");
                    }
                    else if (pEquipItem.m_wInt < pInvenItem.m_wInt)
                    {
                        m_szItemStatGapInfo.Add("(+" + (pInvenItem.m_wInt - pEquipItem.m_wInt).ToString()  + ")"); 
                    }
                    else
                    {
                        m_szItemStatGapInfo.Add("(0)"); 
                    }
                }

                m_szItemStatInfo += StringData.GetStringData(StringData.Item_16, m_wCon.ToString());
                m_nNewLine++;
                if (null != pEquipItem)
                {
                    if (pEquipItem.m_wCon > pInvenItem.m_wCon)
                    {
                        m_szItemStatGapInfo.Add("(-" + (pEquipItem.m_wCon - pInvenItem.m_wCon).ToString()  + ")");
                    }
                    else if (pEquipItem.m_wCon < pInvenItem.m_wCon)
                    {
                        m_szItemStatGapInfo.Add("(+" + (pInvenItem.m_wCon - pEquipItem.m_wCon).ToString()  + ")"); 
                    }
                    else
                    {
                        m_szItemStatGapInfo.Add("(0)"); 
                    }
                }
                

                m_szItemStatInfo += StringData.GetStringData(StringData.Item_17, m_wCha.ToString());
                m_nNewLine++;
                if (null != pEquipItem)
                {
                    if (pEquipItem.m_wCha > pInvenItem.m_wCha)
                    {
                        m_szItemStatGapInfo.Add("(-" + (pEquipItem.m_wCha - pInvenItem.m_wCha).ToString()  + ")");
                    }
                    else if (pEquipItem.m_wCha < pInvenItem.m_wCha)
                    {
                        m_szItemStatGapInfo.Add("(+" + (pInvenItem.m_wCha - pEquipItem.m_wCha).ToString()  + ")"); 
                    }
                    else
                    {
                        m_szItemStatGapInfo.Add("(0)"); 
                    }
                }
            }

        }//if (item.CanEquipItem())
        else
        {
            // 장비창에 착용되는 아이템이 아닌 경우.
            byte bUseItemType = m_pItemTemplate.GetUseItemType();
            // Non-equipable items show their amount as the stat line; the power text comes from
            // template data picked by type, kind and use-item type.
            m_szItemStatInfo = StringData.GetStringData(StringData.Item_18, m_wAmount.ToString());

            // Cases that assign nothing (type 51, or a sub-case with no matching use type or
            // reference ID) leave m_szItemPowerInfo as it was, which is null on a fresh item.
            switch (m_pItemTemplate.m_bType)
            {
                case 50:
                    {
                        // Kind 1 potions show HP from the template's GetHp for use type 1, or AP
                        // from template word 1 for use type 2.
                        if (1 == m_pItemTemplate.m_bKind) //HP포션이고
                        {
                            switch (bUseItemType)
                            {
                                case 1: // HP포션이면.
                                    {
                                        m_szItemPowerInfo = "HP+" + m_pItemTemplate.GetHp();
                                    }
                                    break;

                                case 2: // AP포션이면.
                                    {
                                        m_szItemPowerInfo = "AP+" + m_pItemTemplate.m_wData[1];
                                    }
                                    break;
                            }
                            //1005,4003 번 아이템,  AP+ 화면에 표시
                            if (m_wRefID == 1005)
                            {
                                // Reference IDs 1005 and 4003 are always shown as AP, whatever
                                // their use type gave above.
                                m_szItemPowerInfo = "AP+" + m_pItemTemplate.m_wData[1];
                            }
                            else if (m_wRefID == 4003)
                            {
                                m_szItemPowerInfo = "AP+" + m_pItemTemplate.m_wData[1];
                            }
                            
                        }
                        else if (2 == m_pItemTemplate.m_bKind)// 일반 소모성 아이템이면.
                        {
                            // For kind 2, use types 1 to 5 each pair one template word (indices 3
                            // to 7) with template dword 0 in formats Item_19 to Item_23.
                            switch (bUseItemType)
                            {
                                case 1:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_19, m_pItemTemplate.m_wData[3].ToString(),
                                            m_pItemTemplate.m_dwData[0].ToString());
                                    }
                                    break;

                                case 2:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_20, m_pItemTemplate.m_wData[4].ToString(),
                                            m_pItemTemplate.m_dwData[0].ToString());
                                    }
                                    break;
                                case 3:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_21, m_pItemTemplate.m_wData[5].ToString(),
                                            m_pItemTemplate.m_dwData[0].ToString());
                                    }
                                    break;
                                case 4:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_22, m_pItemTemplate.m_wData[6].ToString(),
                                            m_pItemTemplate.m_dwData[0].ToString());
                                    }
                                    break;
                                case 5: // 아이템 명성획득.
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_23, m_pItemTemplate.m_wData[7].ToString(),
                                            m_pItemTemplate.m_dwData[0].ToString());
                                    }
                                    break;
                            }
                        }
                        else if (3 == m_pItemTemplate.m_bKind)
                        {
                            // For kind 3, use type 0 shows the plain description, and use types 1
                            // to 6 show template words 11 to 16 in formats Item_24 to Item_29.
                            switch (bUseItemType)
                            {
                                case 0:
                                    {
                                        m_szItemPowerInfo = m_pItemTemplate.m_szDescription;
                                    }
                                    break;
                                case 1:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_24, m_pItemTemplate.m_wData[11].ToString());
                                    }
                                    break;
                                case 2:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_25, m_pItemTemplate.m_wData[12].ToString());
                                    }
                                    break;
                                case 3:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_26, m_pItemTemplate.m_wData[13].ToString());
                                    }
                                    break;
                                case 4:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_27, m_pItemTemplate.m_wData[14].ToString());
                                    }
                                    break;
                                case 5:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_28, m_pItemTemplate.m_wData[15].ToString());
                                    }
                                    break;
                                case 6:
                                    {
                                        m_szItemPowerInfo = StringData.GetStringData(StringData.Item_29, m_pItemTemplate.m_wData[16].ToString());
                                    }
                                    break;
                            }
                        }
                    }
                    break;
                case 51:
                    {
                    }
                    break;

                /*
                 * 괴물부활 아이템
                 */
                case 52:
                case 53:
                    {
                        // Types 52 and 53 choose by reference ID: 1100, 1101 and 1104 show AP from
                        // template word 1, and 1102, 1103 and 1105 show HP from template word 0.
                        switch (m_wRefID)
                        {
                            case 1100:
                            case 1101:
                            case 1104:
                                m_szItemPowerInfo = "AP+" + m_pItemTemplate.m_wData[1];
                                break;
                            case 1102:
                            case 1103:
                            case 1105:
                                m_szItemPowerInfo = "HP+" + m_pItemTemplate.m_wData[0];
                                break;
                        }
                    }
                    break;
                /*
                 * 날개 아이템(Item_Table.bType 가 60) 이 날개 일경우 능력치
                 */
                case 60:
                    {
                        // Type 60 text is the description, three line breaks, then one line for
                        // each nonzero stat from template words 11 to 15.
                        m_szItemPowerInfo = m_pItemTemplate.m_szDescription; // 설명텍스트.
                        ushort wStr, wInt, wDex, wCon, wCha;
                        wStr = m_pItemTemplate.m_wData[11];
                        wCon = m_pItemTemplate.m_wData[12];
                        wDex = m_pItemTemplate.m_wData[13];
                        wInt = m_pItemTemplate.m_wData[14];
                        wCha = m_pItemTemplate.m_wData[15];

                        // The stat lines that follow come in the order Str, Con, Dex, Int, Cha,
                        // using formats Item_31 to Item_35.
                        m_szItemPowerInfo += "\n" + "\n" + "\n";
                        
                        if (0 != wStr)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_31, wStr.ToString());
                        }

                        if (0 != wCon)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_32, wCon.ToString());
                        }

                        if (0 != wDex)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_33, wDex.ToString());
                        }

                        if (0 != wInt)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_34, wInt.ToString());
                        }
                        if (0 != wCha)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_35, wCha.ToString());
                        }

                        ushort angel = m_pItemTemplate.m_wAngel;
                        ushort devil = m_pItemTemplate.m_wDevil;
                        
                        // The requirement text starts with the Item_36 header and adds angel and
                        // devil parts only for values above zero; if both are zero it is left
                        // untouched.
                        if ((angel != 0) || (devil != 0))
                        {
                            m_szAngelDevilNeedValue = StringData.GetStringData(StringData.Item_36);

                            if (0 < angel)
                            {
                                m_szAngelDevilNeedValue = m_szAngelDevilNeedValue + StringData.GetStringData(StringData.Item_37, angel.ToString());
                            }
                            if (0 < devil)
                            {
                                m_szAngelDevilNeedValue = m_szAngelDevilNeedValue + StringData.GetStringData(StringData.Item_38, devil.ToString());
                            }
                        }
                    }
                    break;
                case 120:
                    {
                        // Type 120 shows the description, one line break, then up to four stats
                        // from template words 0 to 3.
                        m_szItemPowerInfo = m_pItemTemplate.m_szDescription; // 설명텍스트.
                        ushort wStr, wInt, wDex, wCon;
                        wStr = m_pItemTemplate.m_wData[0];
                        wCon = m_pItemTemplate.m_wData[1];
                        wDex = m_pItemTemplate.m_wData[2];
                        wInt = m_pItemTemplate.m_wData[3];

                        m_szItemPowerInfo += "\n";
                        string strEstimate = string.Empty;
                        // Each shown value passes through GlobalData.CalculateAngelDevil with the
                        // instance grade m_bData[0], the template's angel/devil type and slot. Its
                        // result and its out estimate fill Item_39 to Item_42. m_bData exists here
                        // only once GetInfoPacket has run, since that method creates it for every
                        // type 120 item.
                        if (0 != wStr)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_39, 
                                GlobalData.CalculateAngelDevil(m_bData[0], m_pItemTemplate.m_bAngelDevilType, wStr, m_pItemTemplate.m_bPos, out strEstimate).ToString()
                                , strEstimate.ToString());
                        }

                        if (0 != wCon)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_40, 
                                GlobalData.CalculateAngelDevil(m_bData[0], m_pItemTemplate.m_bAngelDevilType, wCon, m_pItemTemplate.m_bPos, out strEstimate).ToString()
                                , strEstimate.ToString());
                        }

                        if (0 != wDex)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_41, 
                                GlobalData.CalculateAngelDevil(m_bData[0], m_pItemTemplate.m_bAngelDevilType, wDex, m_pItemTemplate.m_bPos, out strEstimate).ToString()
                                , strEstimate.ToString());
                        }

                        if (0 != wInt)
                        {
                            m_szItemPowerInfo = m_szItemPowerInfo + StringData.GetStringData(StringData.Item_42,
                                GlobalData.CalculateAngelDevil(m_bData[0], m_pItemTemplate.m_bAngelDevilType, wInt, m_pItemTemplate.m_bPos, out strEstimate).ToString()
                                , strEstimate.ToString());
                        }

                        // The same angel/devil requirement text as for type 60 is built here.
                        ushort angel = m_pItemTemplate.m_wAngel;
                        ushort devil = m_pItemTemplate.m_wDevil;
                        
                        if ((angel != 0) || (devil != 0))
                        {
                            m_szAngelDevilNeedValue = StringData.GetStringData(StringData.Item_36);

                            if (0 < angel)
                            {
                                m_szAngelDevilNeedValue = m_szAngelDevilNeedValue + StringData.GetStringData(StringData.Item_37, angel.ToString());
                            }
                            if (0 < devil)
                            {
                                m_szAngelDevilNeedValue = m_szAngelDevilNeedValue + StringData.GetStringData(StringData.Item_38, devil.ToString());
                            }
                        }
                    }
                    break;

                /*
                 * 호감도 증가 아이템,괴물 도감 아이템,Api_Type 단체 아이템.
                 */
                case 54:
                // These types, and any type not listed, show only the template description.
                case 55:
                case 56:
                case 57:
                case 100:
                case 110:
                case 150:
                    {
                        m_szItemPowerInfo = m_pItemTemplate.m_szDescription;
                    }
                    break;
                default:
                    {
                        m_szItemPowerInfo = m_pItemTemplate.m_szDescription;
                    }
                    break;
            }//end of switch (m_pItemTemplate.m_bType)
        }
    }

    /// <summary>
    /// True only for consumables that are neither cash items nor type 55 and whose template reports
    /// HP above zero; everything else gives false.
    /// </summary>
    public bool IsHpItem()
    {
        if (m_pItemTemplate.CanUseUpItem())
        {
            if (m_pItemTemplate.IsCashItem())
            {
                return false;
            }
            else if (m_pItemTemplate.m_bType == 55)
            {
                return false;
            }

            if (0 < m_pItemTemplate.GetHp())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Passes the question to the template; throws if the item has no template.
    /// </summary>
    public bool IsCashItem()
    {
        return m_pItemTemplate.IsCashItem();
    }

    /// <summary>
    /// Lays out one popup row at vertical offset fPosY; every value is given in reference units and
    /// scaled by GlobalData.CalScreenWidth and CalScreenHeight.
    /// </summary>
    public void SetItemPopupUIData(float fPosY)
    {
        // A row is 185 by 39 units: the icon at x 5 with the enhance grade over it, the amount 10
        // units lower, the level at x 40 and the name from x 77.
        m_RectItemPopupList = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(185), GlobalData.CalScreenHeight(39));
        m_RectItemPopupIcon = new Rect(GlobalData.CalScreenWidth(5), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
        m_RectItemPopupEnhanceGrade = new Rect(GlobalData.CalScreenWidth(5), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(30), GlobalData.CalScreenHeight(32));
        m_RectItemAmount = new Rect(GlobalData.CalScreenWidth(5), GlobalData.CalScreenHeight(fPosY + 15), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(25));
        m_RectItemPopupLevel = new Rect(GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(39));
        m_RectItemPopupName = new Rect(GlobalData.CalScreenWidth(77), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(103), GlobalData.CalScreenHeight(39));
    }

    /// <summary>
    /// Places one grid cell at (fPosX, fPosY): a 90 by 90 cell with a 64 unit icon, the cost at +42
    /// over the icon area and the name along the bottom at +65.
    /// </summary>
    public void SetShopGeneralUIData(float fPosX ,float fPosY)
    {
        m_RectList = new Rect(GlobalData.CalScreenWidth(fPosX), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(90));
        m_RectIcon = new Rect(GlobalData.CalScreenWidth(fPosX + 13), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectCost = new Rect(GlobalData.CalScreenWidth(fPosX + 15), GlobalData.CalScreenHeight(fPosY + 42), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(25));
        m_RectEnhanceGrade = new Rect(GlobalData.CalScreenWidth(fPosX + 13), GlobalData.CalScreenHeight(fPosY + 8), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(25));
        m_RectName = new Rect(GlobalData.CalScreenWidth(fPosX), GlobalData.CalScreenHeight(fPosY + 65), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(25));
        m_RectNew = new Rect(GlobalData.CalScreenWidth(fPosX+10), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));

    }

    /// <summary>
    /// Places one full-width row at fPosY for the individual shop list; the name and level
    /// rectangles are identical, and the seller rectangle starts at x 0.
    /// </summary>
    public void SetShopIndividualUIData(float fPosY)
    {
        m_RectList = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(281), GlobalData.CalScreenHeight(76));
        m_RectIcon = new Rect(GlobalData.CalScreenWidth(7), GlobalData.CalScreenHeight(fPosY + 7), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectCost = new Rect(GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(fPosY + 50), GlobalData.CalScreenWidth(275), GlobalData.CalScreenHeight(25));
        m_RectEnhanceGrade = new Rect(GlobalData.CalScreenWidth(7), GlobalData.CalScreenHeight(fPosY + 10), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(64));
        m_RectName = new Rect(GlobalData.CalScreenWidth(80), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectLevel = new Rect(GlobalData.CalScreenWidth(80), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectClass = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectSeller = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY + 5), GlobalData.CalScreenWidth(275), GlobalData.CalScreenHeight(25));
        m_RectGoldIcon = new Rect(GlobalData.CalScreenWidth(155), GlobalData.CalScreenHeight(fPosY + 43), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
        m_RectMyItem = new Rect(GlobalData.CalScreenWidth(80), GlobalData.CalScreenHeight(fPosY + 45), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
    }

    /// <summary>
    /// Builds a fresh item from the same template only, so the packet data (ID, amount, sockets,
    /// data arrays, display text) is not copied and the category is worked out again.
    /// </summary>
    public object Clone()
    {
        return new Item(m_pItemTemplate);
    }
}

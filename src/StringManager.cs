/*
 * Keeps a static three-level string table, keyed by a type byte, a subtype byte and an index
 * string, and adds GUI helpers for item text styles, scroll-list windowing and placing one element
 * beside a label. AddString builds the nested StringSubTypeManager and StringDataManager levels on
 * demand, and GetString walks the same path back, returning an empty string whenever a level or
 * key is missing. Init runs LoadData before StringData.Init, and DeleteString empties the whole
 * table. The style helpers pick GlobalData styles from the item's category and the grade byte in
 * m_bData[0]. The positioning helpers measure text with the Text20 style.
 */
using UnityEngine;
using System.Collections.Generic;

#region StringDataManager
/// <summary>
/// Innermost level of the table: holds the actual text for one type and subtype pair.
/// </summary>
public class StringDataManager
{
    public byte m_bSubType;
    /// <summary>
    /// Maps an index string to its text; AddString keeps the first value stored for each index.
    /// </summary>
    public SerializableDictionary<string, string> m_DataList;

    public StringDataManager()
    {
        m_bSubType = 0;

        m_DataList = new SerializableDictionary<string, string>();
    }
}//public class StringDataManager
#endregion

//------------------------------------------------------------------------------------------------
#region StringSubTypeManager
public class StringSubTypeManager
{
    public byte m_bType;
    /// <summary>
    /// Maps a subtype byte to its StringDataManager; entries are created by AddString when first
    /// needed.
    /// </summary>
    public SerializableDictionary<byte, StringDataManager> m_DataList;

    public StringSubTypeManager()
    {
        m_bType = 0;

        m_DataList = new SerializableDictionary<byte, StringDataManager>();
    }
}//public class StringSubTypeManager
#endregion

//------------------------------------------------------------------------------------------------
public static class StringManager
{
    public enum eStringType
    {
        DATA,
        UI_COMMON,
        UI,
        MSG,

        MAX,
    }

    public enum eStringSubType_DATA
    {
        MAX = 0,
    }

    public enum eStringSubType_UI
    {
        MAX = 0,
    }

    public enum eStringSubType_UI_COMMON
    {
        MAX = 0,
    }

    public enum eStringSubType_MSG
    {
        MAX = 0,
    }

    /// <summary>
    /// Top level of the table, keyed by a type byte below eStringType.MAX; each value holds that
    /// type's subtypes.
    /// </summary>
    public static SerializableDictionary<byte, StringSubTypeManager> m_DataList = new SerializableDictionary<byte, StringSubTypeManager>();

    /// <summary>
    /// LoadData runs before StringData.Init.
    /// </summary>
    public static void Init()
    {
        LoadData();

        StringData.Init();
    }

    public static void LoadData()
    {
    }

    /// <summary>
    /// Empties every type at once, so each GetString returns an empty string until strings are
    /// added again.
    /// </summary>
    public static void DeleteString()
    {
        m_DataList.Clear();
    }

    /// <summary>
    /// Never returns null: a null index, an out-of-range type, or a missing or null level gives
    /// string.Empty.
    /// </summary>
    public static string GetString(byte bStringType, byte bStringSubType, string strIndex)
    {
        if (strIndex == null)
            return string.Empty;

        // Only the type byte is range-checked; the subtype byte is only looked up as a key.
        if (bStringType >= (byte)eStringType.MAX)
            return string.Empty;

        if (!m_DataList.ContainsKey(bStringType))
            return string.Empty;

        StringSubTypeManager _StringSubTypeManager = m_DataList[bStringType];
        if (_StringSubTypeManager == null)
            return string.Empty;
        if (!_StringSubTypeManager.m_DataList.ContainsKey(bStringSubType))
            return string.Empty;

        StringDataManager _StringDataManager = _StringSubTypeManager.m_DataList[bStringSubType];
        if (_StringDataManager == null)
            return string.Empty;

        if (!_StringDataManager.m_DataList.ContainsKey(strIndex))
            return string.Empty;

        return _StringDataManager.m_DataList[strIndex];
    }

    /// <summary>
    /// Creates any missing type or subtype container along the way; an index that already exists
    /// keeps its first text, so a repeated call cannot overwrite it.
    /// </summary>
    public static void AddString(byte bStringType, byte bStringSubType, string strIndex, string strData)
    {
        // Out-of-range types are dropped silently, so nothing is created for them.
        if (bStringType >= (byte)eStringType.MAX)
            return;

        StringSubTypeManager _StringSubTypeManager = null;
        if (!m_DataList.ContainsKey(bStringType))
        {
            _StringSubTypeManager = new StringSubTypeManager();
            m_DataList.Add(bStringType, _StringSubTypeManager);
        }
        _StringSubTypeManager = m_DataList[bStringType];
        if (_StringSubTypeManager == null)
            return;

        StringDataManager _StringDataManager = null;
        if (!_StringSubTypeManager.m_DataList.ContainsKey(bStringSubType))
        {
            _StringDataManager = new StringDataManager();
            _StringSubTypeManager.m_DataList.Add(bStringSubType, _StringDataManager);
        }
        _StringDataManager = _StringSubTypeManager.m_DataList[bStringSubType];
        if (_StringDataManager == null)
            return;

        if (!_StringDataManager.m_DataList.ContainsKey(strIndex))
        {
            _StringDataManager.m_DataList.Add(strIndex, strData);
        }
    }

//------------------------------------------------------------------------------------------------
    /// <summary>
    /// SrcollView System
    /// </summary>
    /// <param name="fHeight">eachside height</param>
    /// <param name="v2ScrollPos">scrollposition vector2</param>
    /// <param name="nStartList">OptimizeList Startindex</param>
    /// <param name="nListCount">Optimize List total Count</param>
    /// <param name="nEndList">OptimizeList Endindex</param>
    /// <param name="nViewCount">View Count(default:7)</param>
    public static float OptimizeScrollList(ref float fHeight, ref Vector2 v2ScrollPos, int nListCount, out int nStartList, out int nEndList, int nViewCount = 7)
    {
        // Gives the first visible row as the scroll offset divided by the row height, truncated
        // toward zero. Example: y = 250 and height 50 give row 5, an end index of 12 clamped to
        // nListCount, and a return value of 250.
        int num = (int)(v2ScrollPos.y / fHeight);
        nStartList = num;
        if (nStartList < 0)
        {
            nStartList = 0;
        }

        // The end index is exclusive and is derived from the unclamped row number.
        nEndList = num * 1 + nViewCount;   // nViewCount : MaxShowCount

        if (nEndList > nListCount)
        {
            nEndList = nListCount;
        }

        // Returns the pixel offset of the first visible row, which is used to place the visible
        // slice.
        return fHeight * num;
    }

//--------------------------------------------------
    public static void getPositionLevel(ref string szName, int nLevelGap, ref float fPlusX, out GUIStyle refStyle)
    {
        // Sets fPlusX to the Text20 width of szName plus a 5 pixel gap.
        getPositionClosedTarget(ref szName, ref fPlusX);

        // The style is chosen by the level gap: -2 or less, -1, 0, 1, and 2 or more each get their
        // own style.
        if (nLevelGap <= -2)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text28);
        }
        else if (nLevelGap == -1)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text34);
        }
        else if (nLevelGap == 0)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text22);
        }
        else if (nLevelGap == 1)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text44);
        }
        else if (nLevelGap >= 2)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text45);
        }
        else
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text28);
        }
    }

//--------------------------------------------------
    public static GUIStyle getItemGUIStyle(Item pItem)
    {
        GUIStyle pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text20);

        if (pItem != null)
        {
            ItemTemplate pItemTemplate = pItem.m_pItemTemplate;
            // Category2 value 5 takes precedence over the grade and returns Text17 at once.
            if (pItemTemplate != null && pItemTemplate.m_bCategory2 == 5)
            {
                pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text17);
                return pStyle;
            }
            else
            {
                // The grade is read from the first byte of m_bData. A missing or empty array keeps
                // the default Text20.
                if (pItem.m_bData != null && pItem.m_bData.Length > 0)
                {
                    switch (pItem.m_bData[0])
                    {
                    case (byte)eItemGrade.eItemGrade_Green:
                        pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text21); break;
                    case (byte)eItemGrade.eItemGrade_Blue:
                        pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text4); break;
                    case (byte)eItemGrade.eItemGrade_Purple:
                        pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text42); break;
                    default:
                        pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text20); break;
                    }
                }
            }
        }

        return pStyle;
    }

//--------------------------------------------------
    public static string getItemGUIStyleName(Item pItem)
    {
        // Returns the names of the styles that getItemGUIStyle picks, so the two methods have to
        // be kept in step.
        string pStyleName = "Text20";

        if (pItem != null)
        {
            ItemTemplate pItemTemplate = pItem.m_pItemTemplate;
            if (pItemTemplate != null && pItemTemplate.m_bCategory2 == 5)
            {
                pStyleName = "Text17";
                return pStyleName;
            }
            else
            {
                if (pItem.m_bData != null && pItem.m_bData.Length > 0)
                {
                    switch (pItem.m_bData[0])
                    {
                        case (byte)eItemGrade.eItemGrade_Green:
                            pStyleName = "Text21"; break;
                        case (byte)eItemGrade.eItemGrade_Blue:
                            pStyleName = "Text4"; break;
						case (byte)eItemGrade.eItemGrade_Purple:
							pStyleName = "Text42"; break;
                        default:
                            pStyleName = "Text20"; break;
                    }
                }
            }
        }

        return pStyleName;
    }

//--------------------------------------------------
    public static GUIStyle getItemGUIStyleLeft(Item pItem)
    {
        // Unlike getItemGUIStyle, this has no category check. An unknown grade gives Text3, while
        // missing data keeps Text20.
        GUIStyle pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text20);

        if (pItem != null)
        {
            if (pItem.m_bData != null && pItem.m_bData.Length > 0)
            {
                switch (pItem.m_bData[0])
                {
                case (byte)eItemGrade.eItemGrade_Green:
                    pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text8); break;
                case (byte)eItemGrade.eItemGrade_Blue:
                    pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text37); break;
                case (byte)eItemGrade.eItemGrade_Purple:
                    pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text41); break;
                default:
                    pStyle = GlobalData.GetGUIStyle(eGUIStyle.Text3); break;
                }
            }
        }

        return pStyle;
    }

//--------------------------------------------------
    public enum eTextBy
    {
        eTB_LEFT = 0,
        eTB_RIGHT = 1,
    }

    public static void getPositionClosedTarget(ref string szText, ref float fPlusX)
    {
        // Defaults to placing the target to the right of the text.
        getPositionClosedTarget(ref szText, ref fPlusX, StringManager.eTextBy.eTB_RIGHT);
    }

    public static void getPositionClosedTarget(ref string szText, ref float fPlusX, eTextBy eTB)
    {
        // The width is always measured with Text20, whatever style the text is drawn with.
        GUIContent content = new GUIContent(szText);

        switch (eTB)
        {
            case StringManager.eTextBy.eTB_RIGHT:
            {
                fPlusX = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;

                // Empty text measures 0, so no gap is added and fPlusX stays 0.
                if (fPlusX != 0)
                {
                    fPlusX += 5;
                }
            }
            break;
            case StringManager.eTextBy.eTB_LEFT:
            {
                // A negative offset places the target to the left, with the 5 pixel gap
                // subtracted.
                fPlusX = -GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;

                if (fPlusX != 0)
                {
                    fPlusX -= 5;
                }
            }
            break;
        }
    }

    /// <summary>
    /// Moves only rectMovedTarget.x. If the measured width is 0, the rect is left unchanged.
    /// </summary>
    public static void getPositionClosedTarget(ref string szText, Rect rectText, ref Rect rectMovedTarget, eTextBy eTB)
    {
        GUIContent content = new GUIContent(szText);
        float fPlusX = 0;

        switch (eTB)
        {
            case StringManager.eTextBy.eTB_RIGHT:
            {
                fPlusX = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;

                if (fPlusX != 0)
                {
                    fPlusX += 5;
                    // Example: text at x 100 measuring 40 wide puts the target at 100 + 45 = 145.
                    rectMovedTarget.x = rectText.x + fPlusX;
                }
            }
            break;
            case StringManager.eTextBy.eTB_LEFT:
            {
                fPlusX = -GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;

                if (fPlusX != 0)
                {
                    fPlusX -= 5;
                    // Right-aligns to the text rect's right edge. Example: x 100, width 200, text
                    // 40 and target 30 give 100 + 200 - 45 - 30 = 225.
                    rectMovedTarget.x = rectText.x + rectText.width + fPlusX - rectMovedTarget.width;
                }
            }
            break;
        }
    }

}//public static class StringManager

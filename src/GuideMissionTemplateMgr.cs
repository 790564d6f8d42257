/*
 * Keeps guide mission templates in a dictionary keyed by each template's m_wRefID, with add,
 * lookup, remove and clear operations. After XML loading, AfterLoadXml passes the call on to every
 * stored template.
 */
using System.Collections.Generic;
using System.Xml.Serialization;



public class GuideMissionTemplateMgr : CLoadXmlDataInterface<GuideMissionTemplateMgr>
{
    ///<summary>
    ///
    ///key : RefID
    ///Value : GuideMissionTemplate
    ///
    ///</summary>
    public SerializableDictionary<ushort, GuideMissionTemplate> m_mapData;

    public GuideMissionTemplateMgr()
    {
        m_mapData = new SerializableDictionary<ushort, GuideMissionTemplate>();
    }

    public void AddSisterMemoriesTalkTemplate(GuideMissionTemplate pGuideMissionTemplate)
    {
        // A duplicate key is ignored without error, so the first template added for a RefID stays.
        if (m_mapData.ContainsKey(pGuideMissionTemplate.m_wRefID) == true)
        {
            return;
        }

        m_mapData.Add(pGuideMissionTemplate.m_wRefID, pGuideMissionTemplate);
    }

    public GuideMissionTemplate GetGuideMissionTemplate(ushort wRefID)
    {
        // A missing key gives null rather than an exception, so callers must check the result.
        if (m_mapData.ContainsKey(wRefID) == false)
        {
            return null;
        }

        return m_mapData[wRefID];
    }

    public GuideMissionTemplate RemoveSisterMemoriesTalkTemplate(ushort wRefID)
    {
        // Reuses the lookup, so a missing key returns null and leaves the map unchanged, while a
        // found template is removed and returned.
        GuideMissionTemplate pTemplate = GetGuideMissionTemplate(wRefID);
        if (pTemplate != null)
        {
            m_mapData.Remove(wRefID);
        }

        return pTemplate;
    }

    public void RemoveAll()
    {
        m_mapData.Clear();
    }

    public int GetCount()
    {
        return m_mapData.Count;
    }

    public void AfterLoadXml()
    {
        foreach (KeyValuePair<ushort, GuideMissionTemplate> kvp in m_mapData)
        {
            GuideMissionTemplate pTemplate = kvp.Value;
            pTemplate.AfterLoadXml();
        }
    }
}

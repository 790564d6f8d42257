/*
 * Shows one event entry in a log list. The row keeps its Event only through a weak reference, so
 * the getter returns null once that event has been collected. Setting the property fills the name
 * and start-time labels and shows the icon only for date events.
 */
using UnityEngine;

public class UIEventLogListData : MonoBehaviour
{
	public GameObject m_btnEventInfo;
	public UILabel m_lbEventInfoBtn;
	public UILabel m_lbEvent;
	public UISprite m_sptEventIcon;
	public UILabel m_lbEventTime;
}
public class UIEventLogList
{
	/// <summary>
	/// Weak, so this row never keeps the Event alive on its own.
	/// </summary>
	System.WeakReference m_pEventTemplate;

	public UIEventLogList(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UIEventLogListData>();
		if (m_uiData == null) 
		{
			Debug.Log("m_uiData == null");
		}
        // The info button starts hidden, although its label text is still set.
        NGUITools.SetActive(m_uiData.m_btnEventInfo, false);
		m_uiData.m_lbEventInfoBtn.text = StringData.GetStringData(StringData.UISchedule_5);
    }

    public Event _pEvent
    {
        set
        {
            // A different event rewrites the labels; setting the same event again only refreshes
            // the icon.
            if (_pEvent != value)
            {
                m_pEventTemplate = new System.WeakReference(value);
                Event pEvent = _pEvent;
                if (pEvent != null)
                {
                    byte bKind = pEvent.m_pEventTemplate.m_bKind;
                    ushort wNpcType = pEvent.m_pEventTemplate.m_wNpcType;
                    NpcTemplate pNpcTemplate = null;

                    // Hour and minute are joined without padding, so 9 and 5 give "9:5".
                    string szTime = pEvent.m_StartTime.m_wHour + ":" + pEvent.m_StartTime.m_wMinute;
                    string szName = pEvent.m_szName;
                    string szLevel = pEvent.m_wEventLevel.ToString();
                    m_uiData.m_lbEvent.text = szName;
                    m_uiData.m_lbEventTime.text = szTime;
                    // The icon is visible only for E_Date events.
                    if (bKind == (byte)CEvent.EKind.E_Date)
                    {
                        NGUITools.SetActive(m_uiData.m_sptEventIcon.gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(m_uiData.m_sptEventIcon.gameObject, false);
                    }
                }
            }
            else if (_pEvent != null)
            {
                byte bKind = _pEvent.m_pEventTemplate.m_bKind;
                if (bKind == (byte)CEvent.EKind.E_Date)
                {
                    NGUITools.SetActive(m_uiData.m_sptEventIcon.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(m_uiData.m_sptEventIcon.gameObject, false);
                }
            }
        }
        get
        {
            if (m_pEventTemplate != null && m_pEventTemplate.Target != null)
            {
                return m_pEventTemplate.Target as Event;
            }
            else
            {
                return null;
            }
        }
    }
	
	public void CallBackEvneInfoView()
	{
    }
	
	public UIEventLogListData m_uiData;
	public GameObject m_pSelf;
}

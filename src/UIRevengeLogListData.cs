/*
 * Holds a revenge-log row's complete and failed icons and its name/level, date and type labels.
 */
using UnityEngine;

public class UIRevengeLogListData : MonoBehaviour
{
    public GameObject   m_SpriteIcon_Complete;
    public GameObject   m_SpriteIcon_Failed;
     
    public UILabel      m_LabelNameLevel;
    public UILabel      m_LabelDate;
    public UILabel      m_LabelType;

}

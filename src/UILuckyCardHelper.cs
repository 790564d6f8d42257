/*
 * Runs the reveal step of a lucky-card popup from a MonoBehaviour that SetParent links to a
 * UILuckyCard. Each FixedUpdate checks whether three seconds have passed since the parent's
 * m_fPopUpTime. When they have, it sets that time to zero so the reveal runs only once. It then
 * stops and hides the moving cloud, shows the OK button, the punching cloud and the result, moves
 * a Begin style to its End style, and shows either the item's icon and name or a no-item image.
 */
using UnityEngine;

public class UILuckyCardHelper : MonoBehaviour
{
    // UILuckyCard 의 참조.
    private UILuckyCard m_pParent = null;

    // 참조 설정.
    public void SetParent(UILuckyCard pParent)
    {
        m_pParent = pParent;
    }

    public UILuckyCard GetParent()
    {
        return m_pParent;
    }

    // 주기적 갱신.
    public void FixedUpdate()
    {
        // A popup time of zero means no reveal is waiting. The check also covers a missing parent,
        // missing data or a missing moving cloud.
        if (m_pParent == null || m_pParent.m_uiData == null || m_pParent.m_fPopUpTime == 0.0f || m_pParent.m_uiData.m_imgMovingCloud == null)
        {
            return;
        }

        // 페이드 3초 이후
        if (m_pParent.m_fPopUpTime + 3.0f < Time.time)
        {
            // Set to zero first, so later steps return at the guard. For example, a popup time of
            // 10.0 fires on the first step after Time.time passes 13.0.
            m_pParent.m_fPopUpTime = 0.0f;

            /////////////////////////////////////////////////////////////
            // 버튼 활성화.
            NGUITools.SetActive(m_pParent.m_uiData.m_btnOk.gameObject, true);
            /////////////////////////////////////////////////////////////
            // 구름 조각 제거.
            iTween.Stop(m_pParent.m_uiData.m_imgMovingCloud.gameObject);
            NGUITools.SetActive(m_pParent.m_uiData.m_imgMovingCloud.gameObject, false);

            //// 구름 표시 및 효과.
            NGUITools.SetActive(m_pParent.m_uiData.m_imgCloud.gameObject, true);
            // Punches the cloud's scale by 60 on x and y over one second.
            iTween.PunchScale(m_pParent.m_uiData.m_imgCloud.gameObject, new Vector3(60.0f, 60.0f, 0.0f), 1.0f);

            /////////////////////////////////////////////////////////////
            // 결과 표시.
            NGUITools.SetActive(m_pParent.m_uiData.m_imgResult.gameObject, true);

            // Plays sound effect 1022 once, at the moment the result appears.
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1022);

            /////////////////////////////////////////////////////////////
            // 결과 문자 분리.
            if (m_pParent.m_uiData.LuckCardStyle == UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin)
            {
                // A Begin style moves to its End style, so this branch runs only once per reveal.
                // The retry button is shown in both cases of NextRetryItem.
                m_pParent.m_uiData.LuckCardStyle = UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_End;

                if (m_pParent.m_uiData.NextRetryItem == null)
                {
                    NGUITools.SetActive(m_pParent.m_uiData.m_btLottoRetry.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(m_pParent.m_uiData.m_btLottoRetry.gameObject, true);
                }
            }
            else if (m_pParent.m_uiData.LuckCardStyle == UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_Begin)
            {
                m_pParent.m_uiData.LuckCardStyle = UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_End;
            }

            /////////////////////////////////////////////////////////////
            // 아이템 없음.
            if (m_pParent.m_pItemTemplate == null)
            {
                // With no item template, the result shows the failure image. The icon, the name
                // and both clouds are hidden, which undoes the cloud shown above.
                m_pParent.m_uiData.m_imgResult.spriteName = "Present_word3";

                NGUITools.SetActive(m_pParent.m_uiData.m_imgResult.gameObject, true);
                NGUITools.SetActive(m_pParent.m_uiData.m_imgFail.gameObject, true);
                NGUITools.SetActive(m_pParent.m_uiData.m_imgItemIcon.gameObject, false);
                NGUITools.SetActive(m_pParent.m_uiData.m_labelItemName.gameObject, false);
                NGUITools.SetActive(m_pParent.m_uiData.m_imgCloud.gameObject, false);
                NGUITools.SetActive(m_pParent.m_uiData.m_imgMovingCloud.gameObject, false);
            }
            /////////////////////////////////////////////////////////////
            // 아이템 있음.
            else
            {
                // With an item, the result sprite, the icon and the name come from the template.
                m_pParent.m_uiData.m_imgResult.spriteName = "Present_cong";
                m_pParent.m_uiData.m_imgItemIcon.spriteName = m_pParent.m_pItemTemplate.m_szIconName;
                m_pParent.m_uiData.m_labelItemName.text = m_pParent.m_pItemTemplate.m_szName;

                NGUITools.SetActive(m_pParent.m_uiData.m_imgResult.gameObject, true);
                NGUITools.SetActive(m_pParent.m_uiData.m_imgItemIcon.gameObject, true);
                NGUITools.SetActive(m_pParent.m_uiData.m_labelItemName.gameObject, true);
            }
        }
    }
}

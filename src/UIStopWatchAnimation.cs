/*
 * Loops a stopwatch sprite with animated dots while a mission check is pending, and sends a single
 * mission update request once the animation has looped twice. StartWatch stores the status and ID,
 * sets the content label and starts the loop. Update then steps the frames and sends the request.
 * StopWatch resets every counter, may pop up a result message and plays a clear or fail sound, so
 * a later StartWatch can send again.
 */
using UnityEngine;

public class UIStopWatchAnimation : MonoBehaviour
{
    public UISprite m_SpriteStopWatch;
    public UILabel m_LabelContent;
    public UILabel m_LabelDot;

    private float   m_fTimer = 0.0f;
    /// <summary>
    /// Frame index from 1 to 8, used to build the sprite names "StopWatch_01" to "StopWatch_08".
    /// </summary>
    private byte    bSWCount = 1;
    private byte    m_bStatus = 0;
    private bool    m_bStart = false;
    private uint m_dwID = 0;
    public byte     m_bRound = 0;
    /// <summary>
    /// Set after the one request is sent, so later rounds send nothing until StopWatch clears it.
    /// </summary>
    private bool m_flagPacket = false;      // 패킷보냈는지 안보냈는지

    public enum eMissionStatus
    {
        eMS_None    = 0,
        eMS_Clear   = 1,
        eMS_Failed  = 2,
    };


    public void Update()
    {
        if(m_bStart)
        {
            m_fTimer += Time.deltaTime;
            // The frame advances at most one step per Update, on the first frame after more than
            // 0.1 s has built up; any extra time is dropped. A loop of eight steps therefore takes
            // a little over 0.8 s.
            if(m_fTimer > 0.1f)
            {
                m_fTimer = 0.0f;
                bSWCount++;

                // Even counts add a dot: counts 2, 4 and 6 give ".", ".." and "...". At count 8
                // the fourth dot is cleared at once, so at most three dots show.
                if(bSWCount%2 == 0)
                {
                    m_LabelDot.text += ".";
                }
                if(m_LabelDot.text.Length > 3)
                    m_LabelDot.text = string.Empty;

                // Going past 8 wraps the frame back to 1 and completes one round.
                if(bSWCount > 8)
                {
                    bSWCount = 1;
                    m_bRound++;
                }

            }
            m_SpriteStopWatch.spriteName = "StopWatch_0" + bSWCount.ToString();

            // After two full rounds, one request is sent with a code picked by status: 0 sends
            // 0x01, 1 sends 0x02 and 2 sends 0x05. Any other status sends nothing, and this check
            // then repeats each frame.
            if(!m_flagPacket && m_bRound == 2)
            {
                if (m_bStatus == 0)
                {
                    SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_dwID, 0x01);
                    UnityEngine.Debug.Log(StringData.GetStringData(StringData.UIStopWatchAnimation_0));
                    m_flagPacket = true;
                }
                else if(m_bStatus == 1)
                {
                    SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_dwID, 0x02);
                    UnityEngine.Debug.Log(StringData.GetStringData(StringData.UIStopWatchAnimation_1));
                    m_flagPacket = true;
                }
                else if(m_bStatus == 2)
                {
                    SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_dwID, 0x05);
                    UnityEngine.Debug.Log(StringData.GetStringData(StringData.UIStopWatchAnimation_2));
                    m_flagPacket = true;
                }
            }
            
        }
    }

    public void StartWatch(byte bStatus, uint dwID)
    {
        m_bStatus   = bStatus;
        m_dwID = dwID;
        m_LabelDot.text = string.Empty;
        // A status outside 0 to 2 leaves the content label unchanged, but the watch still starts.
        if(bStatus == 0)
        {
            m_LabelContent.text = StringData.GetStringData(StringData.UIStopWatchAnimation_3);
        }
        else if(bStatus == 1)
        {
            m_LabelContent.text = StringData.GetStringData(StringData.UIStopWatchAnimation_4);
        }
        else if(bStatus == 2)
        {
            m_LabelContent.text = StringData.GetStringData(StringData.UIStopWatchAnimation_5);
        }
		GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1008);
        m_bStart    = true;
    }

    /// <summary>
    /// bStatus = 0x01[성공], 0x02[실패]
    /// </summary>
    public void StopWatch(eMissionStatus _eMS = eMissionStatus.eMS_None, byte bStatus = 0, string szName = "")
    {
        string szMessage = string.Empty;
        // Results 0x01 and 0x02 pop up a message with szName placed in both slots; any other value
        // shows no message.
        if(bStatus == 0x01)
        {
            szMessage = StringData.GetStringData(StringData.CharacterObject_141, szName, szName);
            SingleTon.MyChar.OnPopupMessage(szMessage, true, true, true, true);
        }
        else if(bStatus == 0x02)
        {
            szMessage = StringData.GetStringData(StringData.CharacterObject_142, szName, szName);
            SingleTon.MyChar.OnPopupMessage(szMessage, true, true, true, true);
        }

        // This reset restarts the next StartWatch from frame 1, with no dots and round 0, and
        // allows a new request.
        m_bStart            = false;
        m_LabelDot.text     = string.Empty;
        bSWCount            = 1;
        m_fTimer            = 0.0f;

        m_flagPacket        = false;
        m_bRound            = 0;
        GlobalData.g_FXSoundMgr.AllStop();

        // eMS_None skips the result sound. The clear or fail sound also needs effect volume
        // enabled and VALRERENGlobalData present.
        if(_eMS == eMissionStatus.eMS_None)
            return ;

        // 미션 성공시 실패시 효과음
		if (GlobalData.g_flagEnableEffectVolume && SingleTon.VALRERENGlobalData != null)
		{
			switch (_eMS)
			{
				case eMissionStatus.eMS_Clear:
					SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Complete);
					break;
				case eMissionStatus.eMS_Failed:
					SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Failed);
					break;
				default:
					break;
			}
		}
    }
}

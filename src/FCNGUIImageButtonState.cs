/*
 * Shows a selected or blinking highlight on a button object. It does so by putting a
 * UIImageButtonSelected component on the object and pressing or releasing the object's
 * UIButtonOffset and UIButtonScale components. ButtonState is the entry point: it binds the
 * object, stores the mode and start flag, and then either applies the mode or removes the
 * highlight. While the flag is set, LateUpdate calls ButtonState again every frame with the stored
 * values, which advances the blink clock and reapplies the selected look. Binding a different
 * object first releases and removes the highlight from the previous one.
 */
using System;
using UnityEngine;


    public class FCNGUIImageButtonState : FCNGUIBase
    {
        /// <summary>
        /// Length of each half of a blink; one full pressed-then-released cycle lasts twice this.
        /// </summary>
        const float m_fBlinkTime = 0.5f;

        UIImageButton m_pTargetButton;
        GameObject m_pButtonObject;
        eButtonState m_peBS;

        UIImageButtonSelected m_pButtonSelected;

        /// <summary>
        /// Blink clock in seconds, summed from Time.deltaTime and reset after two half-periods.
        /// </summary>
        float m_fTime;


        /// <summary>
        /// While true, LateUpdate reapplies the stored mode on every frame.
        /// </summary>
        public bool m_flagStart;
        bool m_flagStatus;

        public enum eButtonState
        {
            eBS_None = 0,
            eBS_Selected,
            eBS_Blink,
        };


        protected override void Awake()
        {
            m_flagStatus = false;
            base.Awake();
        }

        protected override void LateUpdate()
        {
            base.LateUpdate();

            // If the stored object has been destroyed, binding fails on each frame, a message is
            // logged and nothing else changes.
            if (m_flagStart)
            {
                ButtonState(m_pButtonObject, m_peBS, m_flagStart);
            }
        }

        /// <summary>
        /// A failed binding returns before the flag and mode change, so their earlier values stay.
        /// With the flag set, eBS_None only binds the object; with the flag clear, any mode removes
        /// the highlight.
        /// </summary>
        public void ButtonState(GameObject _pButtonObject = null, eButtonState _eBS = eButtonState.eBS_None, bool _flagStart = false)
        {
            if (!SetButtonObjcet(_pButtonObject))
            {
                Debug.Log(StringData.GetStringData(StringData.FCNGUIImageButtonState_0));
                return;
            }
            m_flagStart = _flagStart;
            m_peBS = _eBS;

            if (m_flagStart == true)
            {
                switch (_eBS)
                {
                    case eButtonState.eBS_Blink:
                        {
                            StartButtonBlink();
                        }
                        break;
                    case eButtonState.eBS_Selected:
                        {
                            ButtonSelected();
                        }
                        break;
                    default:
                        {
                        }
                        break;
                }
            }
            else
            {
                DestroyButtonState();
            }
        }

        private bool SetButtonObjcet(GameObject pButtonObject)
        {
            if (pButtonObject != null)
            {
                // Release step for the previous target, run only when switching to another object
                // while both references are held. The selection component is looked up again,
                // offset and scale go back to hover, and the component is deselected and
                // destroyed.
                if (m_pButtonObject != pButtonObject && m_pTargetButton != null && m_pButtonSelected != null)
                {
                    m_pButtonSelected = m_pTargetButton.gameObject.GetComponent(typeof(UIImageButtonSelected)) as UIImageButtonSelected;

                    UIButtonOffset pOffset = m_pTargetButton.GetComponent<UIButtonOffset>();
                    if (pOffset != null)
                    {
                        pOffset.OnPress(false);
                        pOffset.OnHover(true);
                    }

                    UIButtonScale pScale = m_pTargetButton.GetComponent<UIButtonScale>();
                    if (pScale != null)
                    {
                        pScale.OnPress(false);
                        pScale.OnHover(true);
                    }

                    m_pButtonSelected.SetSelect(false);
                    UnityEngine.Object.Destroy(m_pButtonSelected);
                }

                m_pButtonObject = pButtonObject;
                m_pTargetButton = m_pButtonObject.GetComponent(typeof(UIImageButton)) as UIImageButton;
                if (m_pTargetButton != null)
                {
                    // A component is added only when no reference is held. Otherwise the one
                    // already on the target is looked up, which happens on each LateUpdate call
                    // for the same object.
                    if (m_pButtonSelected == null)
                    {
                        m_pButtonSelected = m_pTargetButton.gameObject.AddComponent(typeof(UIImageButtonSelected)) as UIImageButtonSelected;
                    }
                    else
                    {
                        m_pButtonSelected = m_pTargetButton.gameObject.GetComponent(typeof(UIImageButtonSelected)) as UIImageButtonSelected;
                    }

                    return true;
                }
                else
                {
                    Debug.Log(StringData.GetStringData(StringData.FCNGUIImageButtonState_1));
                    return false;
                }
            }
            else
            {
                Debug.Log(StringData.GetStringData(StringData.FCNGUIImageButtonState_2));
                return false;
            }
        }

        /// <summary>
        /// Runs on every frame while started in this mode, pressing offset and scale each time.
        /// </summary>
        private void ButtonSelected()
        {
            if (m_pTargetButton != null && m_pButtonSelected != null)
            {
                UIButtonOffset pOffset = m_pTargetButton.GetComponent<UIButtonOffset>();
                if (pOffset != null)
                {
                    pOffset.OnPress(true);
                }

                UIButtonScale pScale = m_pTargetButton.GetComponent<UIButtonScale>();
                if (pScale != null)
                {
                    pScale.OnPress(true);
                }

                m_pButtonSelected.SetSelect(true);
            }
        }

        private void StartButtonBlink()
        {
            if (m_pTargetButton != null && m_pButtonSelected != null)
            {
                m_pButtonSelected.target = m_pTargetButton;
                // Example at 60 frames a second: after about 30 frames the clock passes 0.5 and
                // the button shows released. After about 60 frames it reaches 1.0 and is reset,
                // and the cycle starts over.
                m_fTime = m_fTime + Time.deltaTime;

                if (m_fTime < m_fBlinkTime)
                {
                    UIButtonOffset pOffset = m_pTargetButton.GetComponent<UIButtonOffset>();
                    if (pOffset != null)
                    {
                        pOffset.OnPress(true);
                    }

                    UIButtonScale pScale = m_pTargetButton.GetComponent<UIButtonScale>();
                    if (pScale != null)
                    {
                        pScale.OnPress(true);
                    }

                    m_pButtonSelected.SetSelect(true);
                }
                else if (m_fTime < m_fBlinkTime * 2f)
                {
                    UIButtonOffset pOffset = m_pTargetButton.GetComponent<UIButtonOffset>();
                    if (pOffset != null)
                    {
                        pOffset.OnPress(false);
                        pOffset.OnHover(true);
                    }

                    UIButtonScale pScale = m_pTargetButton.GetComponent<UIButtonScale>();
                    if (pScale != null)
                    {
                        pScale.OnPress(false);
                        pScale.OnHover(true);
                    }

                    m_pButtonSelected.SetSelect(false);
                }
                else
                {
                    // The frame that resets the clock leaves the button unchanged; the pressed
                    // half resumes on the next frame.
                    m_fTime = 0.0f;
                }
            }
        }

        /// <summary>
        /// Target, flag and object are cleared only when both the target and the component exist,
        /// but the component is destroyed either way. A cleared flag stops LateUpdate from
        /// reapplying the mode.
        /// </summary>
        public void DestroyButtonState()
        {
            if (m_pTargetButton && m_pButtonSelected)
            {
                m_pButtonSelected.SetSelect(false);
                m_pTargetButton = null;
                m_flagStart = false;
                m_pButtonObject = null;
            }
            UnityEngine.Object.Destroy(m_pButtonSelected);
        }
    }

/*
 * Drives a GUI button. ButtonTextures maps each ButtonState to one texture slot, and RSGuiButton
 * swaps its GUITexture between those textures as mouse events, and touches read in Update, move it
 * through normal, hover, pressed and disabled. Clicks reach the owner object through SendMessage
 * with the stored method names, passing this button. With m_flagButtonClick set, the single-click
 * name fires on press and the double-click name fires on release instead. m_nState counts nested
 * enter and press events, and pausing or disabling stops input. SetTexture should run before
 * Start, because Start reads the texture set through the indexer.
 */
using UnityEngine;

[System.Serializable]
public class ButtonTextures
{
	/// <summary>
	/// The field initializer gives m_nSize the value 4 before this body runs, so the default set
	/// has four slots.
	/// </summary>
	public ButtonTextures()
	{
		m_pTexture = new Texture[m_nSize];
	}
	
	public ButtonTextures(int nSize)
	{
		m_nSize = nSize;
		m_pTexture = new Texture[m_nSize];
	}
	
	public void Setup(int nSize)
	{
		m_nSize = nSize;
		m_pTexture = new Texture[m_nSize];
	}
	
	public void	AddTexture(int nNumber, Texture pTexture)
	{
		// An index at or beyond m_nSize is ignored, so extra textures are dropped silently.
		if(m_nSize <= nNumber)
		{
			return;
		}
		
		m_pTexture[nNumber] = pTexture;
	}
	
	/// <summary>
	/// Normal, Hover, Armed and Disabled read slots 0 to 3, so every state needs a set of at least
	/// four slots; any other state yields null.
	/// </summary>
	public Texture this[ButtonState state]
	{
		get {
			switch (state)
			{
			case ButtonState.Normal:
				{	return m_pTexture[0];	}
			case ButtonState.Hover:
				{	return m_pTexture[1];	}
			case ButtonState.Armed:
				{	return m_pTexture[2];	}
			case ButtonState.Disabled:
				{	return m_pTexture[3];	}
			}
			return null;
		}
	}
	
	
    public Texture[] m_pTexture;
    public int		m_nSize = 4;
}

public class RSGuiButton : FCRSUIBaseUI
{
	public RSGuiButton()
	{
	}
	
	public short			m_wID = 0;
	public byte				m_bType = 0;
	public GameObject		m_pOwner = null;
	public ButtonTextures	m_pTextures = null;
	/// <summary>
	/// Nesting count of enter and press events: 0 is idle, 1 is hovered, 2 is pressed while
	/// hovered. SetPause(false) resets it.
	/// </summary>
	public int				m_nState = 0;
	public GUITexture		m_pGUITexture = null;
	/// <summary>
	/// Texture last shown by SetButtonTexture; OnFocusOffTexture restores it.
	/// </summary>
	protected Texture		m_pCurTexture = null;
	/// <summary>
	/// State last requested; it can differ from the texture shown when that state has no texture.
	/// </summary>
	ButtonState				_ButtonState;

	bool		_bEnabledButton		= true;
	/// <summary>
	/// Acts only on a change. Disabling pauses input and shows the Disabled texture; enabling
	/// unpauses, which also clears m_nState, and shows Normal.
	/// </summary>
	public bool	BEnabledButton
	{
		get
		{
			return _bEnabledButton;
		}
		set
		{
			if(_bEnabledButton != value)
			{
				if(value == true)
				{
					SetPause(false);
					SetButtonTexture(ButtonState.Normal);
				}
				else
				{
					SetPause(true);
					SetButtonTexture(ButtonState.Disabled);
				}
				_bEnabledButton = value;
			}
		}
	}
	
	public string			m_szCallFunction = string.Empty;
	public string			m_szCallFunctionDoubleClick = string.Empty;
	public string			m_szText;
	public GUIText			m_pGuiText = null;
	/// <summary>
	/// Number of releases that fell within m_fDoubleClickSensitivity seconds of each other; 1 means
	/// a single click.
	/// </summary>
	int						m_nClickCount = 1;
	
	static float			m_fDoubleClickSensitivity	= 0.5f;
	float					m_fLastClickTime	= 0.0f;
	
	public bool				m_flagPause		= false;
	
	/// <summary>
	/// When set, the single-click name fires on press and the double-click name serves as the
	/// release callback. The button is scaled up on press and back to zero on release.
	/// </summary>
	public bool				m_flagButtonClick = false;
	public bool				m_flagNeedDelay = false;
	public float			m_fDelayTime = 0.0f;
	
	public bool				m_flagCallFunc = false;
	
	public bool				m_flagPlaySound = true;
	
	public bool				m_flagFocus = false;
	public Texture			m_pFocusTexture = null;
	public bool				m_flagFocusing = false;
	
	public bool				m_flagEffect = false;
	public float			m_fEffectTime = 0.0f;
	public int				m_nEffectState = 0;
	
	/// <summary>
	/// A null owner falls back to this object, and a null GUITexture is replaced by a new 32x32 one
	/// at the origin on the RSGUI layer; pause, click and delay flags start cleared.
	/// </summary>
	public void SetUpInfo(short wID, GameObject pGameObject, string szCallFunction, string szCallFunctionDoubleClick, GUITexture pGuiTexture)
	{
		m_wID = wID;
		m_bType = 0;
		m_szText = string.Empty;
		m_pGuiText = null;
		m_pOwner = pGameObject;

		if(m_pOwner == null)
		{
			m_pOwner = gameObject;
		}

		m_szCallFunction = szCallFunction;
		m_szCallFunctionDoubleClick = szCallFunctionDoubleClick;
		
		if(pGuiTexture == null)
		{
			m_pGUITexture = gameObject.AddComponent<GUITexture>();
			gameObject.layer = LayerMask.NameToLayer("RSGUI");
			m_pGUITexture.pixelInset = new Rect(0.0f,0.0f,32.0f,32.0f);
		}
		else
		{
			m_pGUITexture = pGuiTexture;
		}
		
		m_flagPause = false;
		m_flagButtonClick = false;
		m_flagNeedDelay = false;
	}
	
	/// <summary>
	/// Same as the first overload, but the delay flag comes from the caller.
	/// </summary>
	public void SetUpInfo(short wID, GameObject pGameObject, string szCallFunction, string szCallFunctionDoubleClick, GUITexture pGuiTexture, bool flagDelay)
	{
		m_wID = wID;
		m_bType = 0;
		m_szText = string.Empty;
		m_pGuiText = null;
		m_pOwner = pGameObject;

		if(m_pOwner == null)
		{
			m_pOwner = gameObject;
		}

		m_szCallFunction = szCallFunction;
		m_szCallFunctionDoubleClick = szCallFunctionDoubleClick;
		
		if(pGuiTexture == null)
		{
			m_pGUITexture = gameObject.AddComponent<GUITexture>();
			gameObject.layer = LayerMask.NameToLayer("RSGUI");
			m_pGUITexture.pixelInset = new Rect(0.0f,0.0f,32.0f,32.0f);
		}
		else
		{
			m_pGUITexture = pGuiTexture;
		}
		
		m_flagPause = false;
		m_flagButtonClick = false;
		m_flagNeedDelay = flagDelay;
	}
	
	/// <summary>
	/// Also sets the blink effect flag. FixedUpdate uses this flag, and it stops OnMouseUp from
	/// restoring the state texture.
	/// </summary>
	public void SetUpInfo(short wID, GameObject pGameObject, string szCallFunction, string szCallFunctionDoubleClick, GUITexture pGuiTexture, bool flagDelay, bool flagEffect)
	{
		m_wID = wID;
		m_bType = 0;
		m_szText = string.Empty;
		m_pGuiText = null;
		m_pOwner = pGameObject;
		
		m_flagEffect = flagEffect;
		
		if(m_pOwner == null)
		{
			m_pOwner = gameObject;
		}

		m_szCallFunction = szCallFunction;
		m_szCallFunctionDoubleClick = szCallFunctionDoubleClick;
		
		if(pGuiTexture == null)
		{
			m_pGUITexture = gameObject.AddComponent<GUITexture>();
			gameObject.layer = LayerMask.NameToLayer("RSGUI");
			m_pGUITexture.pixelInset = new Rect(0.0f,0.0f,32.0f,32.0f);
		}
		else
		{
			m_pGUITexture = pGuiTexture;
		}
		
		m_flagPause = false;
		m_flagButtonClick = false;
		m_flagNeedDelay = flagDelay;
	}
	
	/// <summary>
	/// Reuses a GUIText already on this object before adding a new one. Text, font and offset are
	/// always applied to whichever GUIText ends up stored.
	/// </summary>
	public void SetUpInfoText(string szText, GUIText pGuiText, Vector2 pOffset)
	{
		m_szText	= szText;
		m_pGuiText	= pGuiText;

		// added for check no reference before
		if(m_pGuiText == null)
		{
			m_pGuiText	= gameObject.GetComponent<GUIText>();
			if (m_pGuiText == null)
			{
				m_pGuiText	= gameObject.AddComponent<GUIText>();
				gameObject.layer = LayerMask.NameToLayer("RSGUI");
			}
		}
		
		m_pGuiText.text	= m_szText;
		m_pGuiText.font			= GlobalData.g_RSFont;
		m_pGuiText.pixelOffset	= pOffset;
	}
	
	public void			SetGuitextureSize(float fWidth, float fHeight)
	{
		m_pGUITexture.pixelInset = new Rect(0.0f,0.0f, fWidth, fHeight);
	}
	
	public void SetFocusTexture(Texture pTexture)
	{
		m_pFocusTexture = pTexture;
		m_flagFocus = true;
	}
	
	public void SetUpInfoText(string szText, GUIText pGuiText, Vector2 pOffset, TextAnchor pAnchor, Color pColor)
	{
		m_szText	= szText;
		m_pGuiText	= pGuiText;

		// added for check no reference before
		if(m_pGuiText == null)
		{
			m_pGuiText	= gameObject.GetComponent<GUIText>();
			if (m_pGuiText == null)
			{
				m_pGuiText	= gameObject.AddComponent<GUIText>();
				gameObject.layer = LayerMask.NameToLayer("RSGUI");
			}
		}
		
		m_pGuiText.text	= m_szText;
		m_pGuiText.anchor		= pAnchor;
		m_pGuiText.font			= GlobalData.g_RSFont;
	
		m_pGuiText.material.color = pColor;
	
		m_pGuiText.pixelOffset	= pOffset;
	}
	
	public void			SetGuitextureSizeRect(float x, float y, float fWidth, float fHeight)
	{
		m_pGUITexture.pixelInset = new Rect(x, y, fWidth, fHeight);
	}
	
	private CRect m_pTextureRect = null;
	public override void	SetGuitextureSizeCRect(CRect cRect)
	{
		m_pTextureRect = cRect;
		UpdateCrect();
	}
	
	protected override void UpdateCrect()
	{
		if(m_pGUITexture != null && m_pTextureRect != null)
			m_pGUITexture.pixelInset = m_pTextureRect.rect;
	}
	
	
	public void SetEffect(bool flag)
	{
		m_flagEffect = flag;
	}
	
	
    /// <summary>
    /// Replaces the whole set. A missing disabled texture leaves slot 3 null, so the Disabled state
    /// then shows the Normal texture.
    /// </summary>
    public void SetTexture (Texture pNormal, Texture pHover, Texture pArmed, Texture pDisabled = null)
	{
		m_pTextures = new ButtonTextures(4);
		
		m_pTextures.AddTexture(0, pNormal);
		m_pTextures.AddTexture(1, pHover);
		m_pTextures.AddTexture(2, pArmed);
		if(pDisabled != null)
		{
			m_pTextures.AddTexture(3, pDisabled);
		}
    }
    
    /// <summary>
    /// A state with no texture falls back to Normal, but _ButtonState still records the state that
    /// was asked for. For Disabled without a texture, the inner call sets Normal and the outer line
    /// then overwrites it with Disabled. The GUITexture is written only when the texture actually
    /// changes.
    /// </summary>
    protected virtual void SetButtonTexture (ButtonState state)
	{
        if (m_pTextures[state] != null)
        {
            if (m_pCurTexture != m_pTextures[state])
            {
                m_pCurTexture = m_pTextures[state];
                m_pGUITexture.texture = m_pCurTexture;
            }
        }
        else
        {
            SetButtonTexture (ButtonState.Normal);
        }
        _ButtonState = state;
    }

    public void OnFocusTexture()
    {
    	m_pGUITexture.texture = m_pFocusTexture;
    	m_flagFocusing = true;
    }

    public void OnFocusOffTexture()
    {
   		// Restores the texture only if the focus texture is still shown, so a texture set by a
   		// state change in between is kept.
   		if(m_pGUITexture.texture == m_pFocusTexture)
    	{
    		m_pGUITexture.texture = m_pCurTexture;
    	}
    	m_flagFocusing = false;
    }

    public void OnResetSize()
    {
		gameObject.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
    }
    public void OnSizeUp()
    {
    	gameObject.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);	
    }
    
    public bool HitTest(Vector2 pos)
    {
    	return m_pGUITexture.HitTest(new Vector3(pos.x, pos.y, 0.0f));
    }

	// Use this for initialization
   void Start ()
	{
		// Fills in the owner and the GUITexture when setup was skipped; a disabled button keeps
		// whatever texture it has.
		if(m_pOwner == null)
		{
			m_pOwner = gameObject;
		}
		
		if(m_pGUITexture == null)
		{
			m_pGUITexture = gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		}
		
		if(_bEnabledButton)
		{
			SetButtonTexture(ButtonState.Normal);
		}
	}
	
	public void	SetPause(bool flagPause)
	{
		m_flagPause = flagPause;
		// Unpausing drops any half-finished hover or press count, so the next enter starts from
		// idle.
		if(!m_flagPause)
		{
			m_nState = 0;
				
			if(_ButtonState != ButtonState.Normal)
			{
				SetButtonTexture(ButtonState.Normal);
			}
		}
	}
	
	public virtual void OnMouseEnter()
	{
		if(m_flagPause || !SingleTon.MyChar.CheckGUIVisible())
		{
			return;
		}
		
		// Only the first enter shows Hover; nested enters raise the count without changing the
		// texture.
		m_nState++;
		if(m_nState == 1)
		{
			SetButtonTexture(ButtonState.Hover);
		}
		
	}

	public virtual void OnMouseDown()
	{
		if(m_flagPause || !SingleTon.MyChar.CheckGUIVisible())
		{
			return;
		}
		
		// Reaching 2 means pressed while hovered; a press without a prior enter only reaches 1 and
		// shows no Armed texture.
		m_nState++;
		if(m_nState == 2)
		{
			SetButtonTexture(ButtonState.Armed);
		}
		
		if(m_flagButtonClick)
		{
			if(m_pOwner != null && m_szCallFunction != string.Empty)
			{
				m_pOwner.SendMessage(m_szCallFunction, this);
				gameObject.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
			}
		}

	}
	
	public virtual void OnMouseUp()
	{
		if(m_flagPause || !SingleTon.MyChar.CheckGUIVisible())
		{
			return;
		}
		
		// Example: releases at 1.0 s and 1.4 s give a count of 2 and send the double-click name; a
		// third release at 2.1 s comes 0.7 s later and resets the count to 1. The release time is
		// stored at the end of every unpaused release.
		if(Time.time - m_fLastClickTime <= m_fDoubleClickSensitivity)
		{
			m_nClickCount++;
		}
		else
		{
			m_nClickCount = 1;
		}
		
		// Messages are sent only when the release ends a press that started while hovered.
		if(m_nState == 2)
		{
			m_nState--;
			if(m_flagButtonClick)
			{
				if(m_pOwner != null && m_szCallFunctionDoubleClick != string.Empty)
				{
					m_pOwner.SendMessage(m_szCallFunctionDoubleClick, this);
					gameObject.transform.localScale = new Vector3(0.00f, 0.00f, 0.00f);
				}
			}
			else
			{
				if(m_nClickCount == 1)
				{
					if(m_pOwner != null && m_szCallFunction != string.Empty)
					{
						m_pOwner.SendMessage(m_szCallFunction, this);
					}
				}
				else
				{
					if(m_pOwner != null && m_szCallFunctionDoubleClick != string.Empty)
					{
						m_pOwner.SendMessage(m_szCallFunctionDoubleClick, this);
					}
				}
			}
		}
		else
		{
			m_nState--;
			if(m_nState < 0)
			{
				m_nState = 0;
			}
		}
		
		// With the blink effect on, FixedUpdate controls the texture, so it is not reset here.
		if(!m_flagEffect)
		{
			if(m_nState == 0)
			{
				SetButtonTexture(ButtonState.Normal);
			}
			else
			{
				SetButtonTexture(ButtonState.Hover);
			}
		}
		
		m_fLastClickTime = Time.time;
		
		// Sound 1000 plays on every unpaused release, even one that sent no message.
		if(m_flagPlaySound)
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
		}
	}
	
	public virtual void OnMouseExit()
	{
		if(m_flagPause || !SingleTon.MyChar.CheckGUIVisible())
		{
			return;
		}
		
		// The count never drops below zero. At zero the button returns to Normal and, with
		// m_flagButtonClick set, the release callback fires.
		if(m_nState > 0)
		{
			m_nState--;
		}
		
		if(m_nState == 0)
		{
			SetButtonTexture(ButtonState.Normal);
			
			if(m_flagButtonClick)
			{
				if(m_pOwner != null && m_szCallFunctionDoubleClick != string.Empty)
				{
					m_pOwner.SendMessage(m_szCallFunctionDoubleClick, this);
					gameObject.transform.localScale = new Vector3(0.00f, 0.00f, 0.00f);
				}
			}
		}
	}
	
	void FixedUpdate()
	{
		if(m_flagEffect)
		{
			// Each time more than 0.3 s has built up, the GUITexture toggles between slots 0 and
			// 1, the Normal and Hover textures; this writes the texture directly, without going
			// through m_pCurTexture.
			if(m_fEffectTime > 0.3f)
			{
				if(m_nEffectState == 0)
				{
					m_nEffectState = 1;
					m_pGUITexture.texture = m_pTextures.m_pTexture[m_nEffectState];
				}
				else
				{
					m_nEffectState = 0;
					m_pGUITexture.texture = m_pTextures.m_pTexture[m_nEffectState];
				}
				m_fEffectTime = 0.0f;
			}
			else
			{
				m_fEffectTime += Time.deltaTime;
			}
		}
	}	// end void FixedUpdate()
	
	
	// Update is called once per frame
	void Update ()
	{
		if(m_pOwner == null)
		{
			return;
		}
		
		// Touch handling is skipped when m_bOsType is 1; the mouse event methods are not affected
		// by this check.
		if(GlobalData.g_SystemInfo.m_bOsType == 1)
		{
			return;
		}
		
		// The delayed single-click runs before the pause check, so a queued call still fires while
		// paused, once 0.3 s of accumulated time has passed.
		if(m_flagCallFunc)
		{
			if(m_fDelayTime < 0.3f)
			{
				m_fDelayTime += Time.deltaTime;
			}
			else
			{
				m_flagCallFunc = false;
				if(m_szCallFunction != string.Empty)
				{
					m_pOwner.SendMessage(m_szCallFunction, this);
					if(m_flagPlaySound)
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					}
				}
			}
		}
		
		if(m_flagPause)
		{
			return;
		}
		
		
		int touchCount = Input.touchCount;
		
		// With no touches, a button left showing Armed is released: it returns to Normal and, with
		// m_flagButtonClick set, sends the release callback and shrinks back to zero scale.
		if(touchCount == 0)
		{	// Reset Button Pushed
			if(m_pTextures[ButtonState.Armed] != null && _ButtonState == ButtonState.Armed)
			{	// Button Text Setting....
				SetButtonTexture(ButtonState.Normal);
	
				if(m_flagButtonClick)
				{
					if(m_szCallFunctionDoubleClick != string.Empty)
					{
						m_pOwner.SendMessage(m_szCallFunctionDoubleClick, this);
						if(m_flagPlaySound)
						{
							Debug.Log(StringData.GetStringData(StringData.RSGuiButton_0,name.ToString()));
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						}
					}
					OnResetSize();
				}
			}
			
			return;
		}
		
		
		
		// Each touch that hits the GUITexture while the GUI is visible is examined. The first hit
		// still in progress arms the button and ends the loop, while an ended or cancelled hit
		// releases it and lets later touches be checked.
		for(int iter = 0; iter < touchCount; iter++)
		{
			Touch touch = Input.GetTouch(iter);
			
			if(HitTest(touch.position) && SingleTon.MyChar.CheckGUIVisible())
			{
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{	// Button Focus Out
					SetButtonTexture(ButtonState.Normal);
					if(m_flagButtonClick)
					{
						if(m_szCallFunctionDoubleClick != string.Empty)
						{
							m_pOwner.SendMessage(m_szCallFunctionDoubleClick, this);
							if(m_flagPlaySound)
							{
								GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							}
						}
						OnResetSize();
					}
				}
				else
				{	// Button Focus In
					SetButtonTexture(ButtonState.Armed);
					if(touch.phase == TouchPhase.Began)
					{
						// A tapCount above 1 counts as a double tap; with m_flagButtonClick set,
						// the single-click name is sent instead, matching the press behaviour.
						if(touch.tapCount <= 1)
						{	// single touch
							if(m_pOwner != null && m_szCallFunction != string.Empty)
							{
								// For this object name, the call is queued for Update's 0.3 s
								// delay instead of being sent now.
								if(this.gameObject.name.Equals("ButtomDownImg5"))
								{
									m_flagCallFunc = true;
								}
								else
								{
								m_pOwner.SendMessage(m_szCallFunction, this);
								}
								
								if(m_flagButtonClick)
								{
									gameObject.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
								}


								if(m_flagPlaySound)
								{
									GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
								}
							}
						}
						else
						{	// double click
							if(m_pOwner != null && m_szCallFunctionDoubleClick != string.Empty)
							{
								if(m_flagButtonClick == false)
								{
									m_pOwner.SendMessage(m_szCallFunctionDoubleClick, this);

									if(m_flagPlaySound)
									{
										GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
									}
								}
								else
								{
									if(m_szCallFunction != null)
									{
										m_pOwner.SendMessage(m_szCallFunction, this);
										if(m_flagPlaySound)
										{
											GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
										}
									}
									gameObject.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
								}
							}
						}
					}
					break;
				}
			}
		}
	}

	
	protected override void Hide()
	{
		base.Hide();
	}
	
	protected override void Show()
	{
		base.Show();
	}
}

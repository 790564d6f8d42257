/*
 * Base behaviour for NGUI screens. On Awake it registers with FCNGUIManager and takes the name the
 * manager returns; on explicit destruction it unregisters that name and destroys its GameObject.
 * Each instance holds at most one increment of SingleTon.MyChar's NGUI counter, tracked by
 * eNGUICount, which OtherUIEnabled, SetActive and Destroy all check before incrementing or
 * decrementing. OtherUIEnabled also pauses or resumes the brother display and switches GUI input
 * globally. The remaining methods are helpers and empty hooks for subclasses.
 */
using UnityEngine;

/// <summary>
/// AddObject ignores its argument and always returns false.
/// </summary>
internal class FCBasedManager<T>
{
	public bool AddObject(T obj)
	{
		return( false );
	}
};

public class FCNGUIBase : FCBaseMonoBehaviour, FCNGUICreateEventInterface
{
	protected enum eIncreaseNGUICount
	{
		eINC_None		= 0,
		eINC_Increased	= 1
	};
	/// <summary>
	/// Records whether this instance currently holds an increment of the MyChar NGUI counter, so
	/// increments and decrements stay paired one to one per instance.
	/// </summary>
	protected eIncreaseNGUICount eNGUICount = eIncreaseNGUICount.eINC_None;
	/// <summary>
	/// Static, so every screen shares it; nothing in this class writes it except the
	/// TopMenuTouchable setter.
	/// </summary>
	protected static bool m_bTopMenuTouchable = true;
	protected bool m_bOtherGUIEnabled = true;
	public static bool TopMenuTouchable
	{
		get {
				return( m_bTopMenuTouchable );
		}
		set {
				m_bTopMenuTouchable = value;
		}
	}

	/// <summary>
	/// Runs base Awake first, then registers with FCNGUIManager; the returned name replaces this
	/// object's name, and Destroy later passes that same name to UnResistUI.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		// 부모의 이름을 변경시킨다.
		this.name = FCNGUIManager.Instance.ResistUI(this.name, this, FCNGUIManager.eResistType.eRT_AddForce);
	}
	
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void LateUpdate()
	{
	}
	
	/// <summary>
	/// Resolves to the Destroy(Object) override below, so an explicit Destroy runs the full
	/// teardown.
	/// </summary>
	public override void Destroy()
	{
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Order is re-enable other UI, unregister, destroy, then release any counter increment still
	/// held, so a screen destroyed while it had other UI disabled leaves the counter balanced.
	/// </summary>
	protected override void Destroy(Object obj)
	{
		// 명시적으로 호출시에는 NGUI를 Enabled시킨다.
		OtherUIEnabled(true);

		// 가비지 유도
		FCPopUpUIManager	pPopUpUIMgr = FCPopUpUIManager.instance;
		FCNGUIManager.Instance.UnResistUI(this.name);
		Object.Destroy(obj);

		// 이하 카운팅 처리
		if( eNGUICount == eIncreaseNGUICount.eINC_Increased )
		{
			SingleTon.MyChar.DecreaseNGUICount();
			eNGUICount = eIncreaseNGUICount.eINC_None;
		}
	}
	
	// 다른 UI들 Enabled처리
	protected void OtherUIEnabled(bool bEnabled)
	{
		// Acts only when the request differs from this instance's last state or from the shared
		// top-menu flag, and every change inside also needs an object named InfoModeUI to exist.
		if( m_bOtherGUIEnabled != bEnabled ||
			m_bTopMenuTouchable != bEnabled )
		{
			// 정보 Main쪽을 찾아가서 애니메이션 정지시키기,정보 Main쪽은 NGUI에서 3D Model,Terrain,Camera정도만
			// 유지하고 TopMenu,Brother,NPC등의 Object는 Destroy시키므로,그쪽에서 3D Model또한 정지를 시키도록 하자.
			GameObject	pUIInfoModeMain	= GameObject.Find("InfoModeUI");
			if( pUIInfoModeMain != null )
			{
				InfoMain	pInfoMain = pUIInfoModeMain.GetComponent<InfoMain>();
				if( pInfoMain != null && pInfoMain.m_pUI != null )
				{
					UIInfoModeMain	pInfoModeMain = pInfoMain.m_pUI;
					if( bEnabled )
					{
						pInfoModeMain.m_pBrotherDisplay.OnRSGuiButtonResume(false );
					}
					else
					{
						pInfoModeMain.m_pBrotherDisplay.OnRSGuiButtonPause(false );
					}
				}


				// NGUI Camera Enable처리
				GUI.enabled	= bEnabled;					
				GlobalData.g_flagGUIEnabled = bEnabled;

				m_bOtherGUIEnabled = bEnabled;

				// Disabling takes one counter increment and enabling gives it back; the eNGUICount
				// guard means disable, disable, enable leaves the counter where it started.
				if( bEnabled == false )
				{
					if( eNGUICount == eIncreaseNGUICount.eINC_None )
					{
						SingleTon.MyChar.IncreaseNGUICount();
						eNGUICount = eIncreaseNGUICount.eINC_Increased;
					}
				}
				else if( eNGUICount == eIncreaseNGUICount.eINC_Increased )
				{
					SingleTon.MyChar.DecreaseNGUICount();
					eNGUICount = eIncreaseNGUICount.eINC_None;
				}
			}
		}
	}
	
	// NGUI Sprite를 NGUI 에서 변경 (ex. MsgBox의 MODE_OKCANCEL->MODE_AGREE)
	protected void ReplaceSprite(ref UISprite pSprite, string szSpriteName)
	{
		// A name longer than two characters is applied and the sprite resized pixel-perfect; null
		// or a name such as "ab" clears the sprite name instead.
		if( pSprite != null )
		{
			if( szSpriteName != null &&
				szSpriteName.Length > 2 )
			{
				pSprite.spriteName	= szSpriteName;
				pSprite.MakePixelPerfect();
			}
			else
			{
				pSprite.spriteName	= null;
			}
		}
	}
	
	// 등장하는 GameObject의 UITWEEN의 상속 받은 항목을 리셋해주는 함수
	protected void ResetTween(GameObject refGameObject)
	{
		// Resets every UITweener on the object and re-enables it so the tweens replay from their
		// start; a null object does nothing.
		if(refGameObject != null)
		{
			UITweener[] pTween = refGameObject.GetComponents<UITweener>();	// UITweenAlpha, UITweenPosition, UITweenScale등 다양한 것을 매치시킬 수 있다.
			if(pTween != null)
			{
				foreach(UITweener tw in pTween)
				{
					if(tw != null)
					{
						tw.Reset();
						tw.enabled = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Each branch changes the counter only if the guard allows, and the trailing active check
	/// still forces the GameObject into the requested state when the counter was already there.
	/// </summary>
	public virtual void SetActive(bool bActive)
	{
		if(bActive == true) {
			if(eNGUICount == eIncreaseNGUICount.eINC_None)
			{
				SingleTon.MyChar.IncreaseNGUICount();
				eNGUICount = eIncreaseNGUICount.eINC_Increased;
				NGUITools.SetActive(this.gameObject, bActive);
			}
		    if(this.gameObject.active == false) {
				NGUITools.SetActive(this.gameObject, true);
			}
		}
		else {
			if(eNGUICount == eIncreaseNGUICount.eINC_Increased)
			{
				SingleTon.MyChar.DecreaseNGUICount();
				eNGUICount = eIncreaseNGUICount.eINC_None;
				NGUITools.SetActive(this.gameObject, bActive);
			}
		    if(this.gameObject.active == true) {
				NGUITools.SetActive(this.gameObject, false);
			}
		}
	}
	/// <summary>
	/// Empty hooks that FCNGUICreateEvent calls by name through SendMessage.
	/// </summary>
	public virtual void NGUIEventAwake(GameObject pObject)
	{
	}
	public virtual void NGUIEventStart(GameObject pObject)
	{
	}
	public virtual void NGUIEventDestroy(GameObject pObject)
	{
	}
};

/*
 * Shows an animated sign-up popup that slides down, collects an ID, password and e-mail, and
 * reports the outcome to an owner object. SetUpInfo stores the owner and the callback name and
 * clears the inputs; Start loads the frame texture and lays out screen-scaled rectangles.
 * FixedUpdate runs a state machine in m_nPopupStatus: 0 slides in, 1 waits and 2 slides out. While
 * the popup exists, FixedUpdate also calls OnRSGuiPause on the LoginMain of "Main Camera". OnGUI
 * draws the form and sets status 2 on OK or Cancel. When the slide-out ends, the owner receives
 * this component through SendMessage and the popup destroys itself.
 */
using UnityEngine;

public class RSGuiNewAccount : MonoBehaviour
{
	Texture2D m_TexPopup;
	
	public short 		m_wID;
	public GameObject	m_pOwner;
	public string		m_szCallFunction = string.Empty;
	public Rect			m_RectPopup;
	public float		m_fWidth;
	public float		m_fHeight;
	
	public Rect m_RectArea;
	public Rect m_RectDisplay;
	public Rect m_RectOk;
	public Rect m_RectCancel;	
	public Rect m_RectID;	
	public Rect m_RectPwd;	
	public Rect m_RectIDText;	
	public Rect m_RectPwdText;
	public Rect m_RectEMail;	
	public Rect m_RectEMailText;	
	
	public string		m_szID;
	public string  		m_szPwd;
	public string  		m_szEMail;
	public bool			m_flagOk;
	
	/// <summary>
	/// While true, OnGUI draws nothing; OnNewPopUp sets it and OnRSGuiResume clears it.
	/// </summary>
	public bool 		m_flagPasue;
	int					m_nPopupStatus;
	bool				m_flagDestroy;
		
	/// <summary>
	/// Set only on a valid OK; decides whether the owner sees m_flagOk as true or false after the
	/// slide-out.
	/// </summary>
	bool				m_flagBtn;
	
	public void SetUpInfo(short wID, GameObject pGameObject, string szCallFunction,  Texture pTexture, float fWidth, float fHeight)
	{
		m_wID			= wID;
		m_pOwner 		= pGameObject;
		m_szCallFunction= szCallFunction;		
		m_fWidth		= fWidth;
		m_fHeight		= fHeight;
		m_flagOk 		= false;
		m_szID			= string.Empty;
		m_szPwd			= string.Empty;
		m_szEMail		= string.Empty;		
		m_flagPasue		= false;   
	}
	
	void Start()
	{
       m_TexPopup = (Texture2D) AssetBundleModule.Load( "UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName() ,typeof(Texture2D));		
       
       // The group starts offset above its resting place, so status 0 in FixedUpdate slides it
       // down until y reaches CalScreenHeight(0).
       m_RectArea		= new Rect( 0 , GlobalData.CalScreenHeight(-480), Screen.width, Screen.height);	
	   m_RectPopup		= new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
	   
	   m_RectDisplay	= new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(30));
	   m_RectIDText		= new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(190), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));
	   m_RectID			= new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(190), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));
       m_RectPwdText	= new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));
	   m_RectPwd		= new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));
		m_RectEMailText = new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));
		m_RectEMail		= new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));
	   
	   m_RectOk			= new Rect(GlobalData.CalScreenWidth(402), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
	   m_RectCancel		= new Rect(GlobalData.CalScreenWidth(488), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
	}
	
	void FixedUpdate()
	{
		// Each step while the popup lives repeats the pause and clears the global GUI flag. Once
		// the slide-out sets m_flagDestroy, each remaining step resumes instead and skips the
		// animation.
		if(m_flagDestroy == false)
		{
			if( GameObject.Find("Main Camera") != null )
			{
				GlobalData.g_flagGUIEnabled = false;
				GameObject.Find("Main Camera").GetComponent<LoginMain>().OnRSGuiPause();
			}
		}
		else
		{
			if( GameObject.Find("Main Camera") != null )
			{
				 GlobalData.g_flagGUIEnabled = true;
				 GameObject.Find("Main Camera").GetComponent<LoginMain>().OnRSGuiResume();
			}
			return;
		}
		
		if(m_nPopupStatus== 0)
		{
			if(m_RectArea.y < GlobalData.CalScreenHeight(0))
			{
				// Example: if CalScreenHeight(40) gives 40 and a step lasts 0.02 s, y moves 40 ×
				// 0.02 × 40 = 32 per step, so a 480-unit travel takes 15 steps. Any overshoot is
				// snapped back in the else branch.
				m_RectArea.y+= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
			}
			else
			{
				m_RectArea.y =  GlobalData.CalScreenHeight(0);
				m_nPopupStatus = 1;
			}
		}
		
		if(m_nPopupStatus == 2)
		{
			if(m_RectArea.y > GlobalData.CalScreenHeight(-480))
			{
				m_RectArea.y-= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
			}
			else
			{
				m_RectArea.y = GlobalData.CalScreenHeight(-480);
				m_nPopupStatus = 0;
				
				m_flagDestroy = true;
				
				if(m_flagBtn)
				{
				m_flagOk = true;
	            // SendMessage calls the owner's method at once with this component as its
	            // argument. The owner can therefore read m_szID, m_szPwd, m_szEMail and m_flagOk
	            // before the delayed Destroy removes the object.
	            m_pOwner.SendMessage(m_szCallFunction, this);
			    Destroy(gameObject, 0.01f);
				}
				else
				{
				m_flagOk = false;	
				m_pOwner.SendMessage(m_szCallFunction, this);
			    Destroy(gameObject, 0.01f);		
				}
			}
		}
	}
	
	void OnGUI()
	{
		if(! SingleTon.MyChar.CheckGUIVisible())
		{
			return;
		}
		else
		{
			// Only mouse, Repaint, KeyDown, Ignore and Used events get past here; every other
			// event type returns early.
			if( !Event.current.type.Equals(EventType.Ignore) &&
				!Event.current.type.Equals(EventType.Repaint) &&
				!Event.current.type.Equals(EventType.KeyDown) &&
				!Event.current.type.Equals(EventType.MouseDown) &&
				!Event.current.type.Equals(EventType.MouseUp) &&
				!Event.current.type.Equals(EventType.MouseDrag) &&
				!Event.current.type.Equals(EventType.Used)
				)
			{
				return;
			}
		}
		//------------------------------------------------
		
		if(m_flagPasue == true)
			return;
		
		// A lower depth draws this GUI above scripts that use higher depth values.
		GUI.depth = -10;
		
		// All rectangles below are relative to m_RectArea, so changing its y in FixedUpdate moves
		// the whole form.
		GUI.BeginGroup(m_RectArea);

		GUI.DrawTexture(m_RectPopup, m_TexPopup);
        
		GUI.Label(m_RectDisplay, StringData.GetStringData(StringData.RSGuiNewAccount_0), GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(m_RectIDText, StringData.GetStringData(StringData.RSGuiNewAccount_1), GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(m_RectPwdText, StringData.GetStringData(StringData.RSGuiNewAccount_2), GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(m_RectEMailText, StringData.GetStringData(StringData.RSGuiNewAccount_3), GlobalData.GetGUIStyle(eGUIStyle.Text20));
		
		if(GlobalData.g_SystemInfo.IsPcFlatform())
		{
			m_szID = GUI.TextField(m_RectID, m_szID);
			m_szPwd = GUI.PasswordField(m_RectPwd, m_szPwd, char.Parse("*"));
			m_szEMail = GUI.TextField(m_RectEMail, m_szEMail);
		}
		else
		{
			m_szID = GUI.TextField(m_RectID, m_szID, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
			m_szPwd = GUI.PasswordField(m_RectPwd, m_szPwd, char.Parse("*"), GlobalData.GetGUIStyle(eGUIStyle.TextField2));
			m_szEMail = GUI.TextField(m_RectEMail, m_szEMail, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
		}
		
		if(GUI.Button(m_RectOk, StringData.GetStringData(StringData.LoginMain_33), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
			
			int lenId = m_szID.Length;
			int lenPass = m_szPwd.Length;
			int lenEmail = m_szEMail.Length;
			
			// Each field needs at least 2 characters; ID and password allow at most 15 and e-mail
			// at most 50. On failure, the first over-long field in the order ID, password, e-mail
			// picks the message. Otherwise, for example with an ID of length 1, the generic
			// message is shown.
			if(m_szID.Length > 1 && m_szPwd.Length > 1 && m_szEMail.Length > 1 &&
				lenId <= 15 && lenPass <= 15 && lenEmail <= 50)
			{
			
			}
			else
			{
				if(lenId > 15)
				{
					OnNewPopUp(StringData.GetStringData(StringData.RSGuiNewAccount_4));
					return;
				}
				else if(lenPass > 15)
				{
					OnNewPopUp(StringData.GetStringData(StringData.RSGuiNewAccount_5));	
					return;
				}
				else if(lenEmail > 50)
				{
					OnNewPopUp(StringData.GetStringData(StringData.RSGuiNewAccount_6));	
					return;
				}
				
				OnNewPopUp(StringData.GetStringData(StringData.RSGuiNewAccount_7));	
				return;
			}
			
			// Valid input starts the slide-out and marks it as confirmed.
			m_nPopupStatus = 2;
			m_flagBtn = true;
		}
		
		if(GUI.Button(m_RectCancel, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
			// Cancel starts the slide-out without touching m_flagBtn, so the owner gets m_flagOk
			// false unless OK had already succeeded.
			m_nPopupStatus = 2;
		}
		
		GUI.EndGroup();
	}
	
	public void OnNewPopUp(string szDisplay)
	{
		GameObject	pGameObject = new GameObject("Account_UIPopUp");
		RSGuiPopUp		pPopupAccount = pGameObject.AddComponent<RSGuiPopUp>();	
		// The error popup gets this object as its owner. The pause flag stops the form from
		// drawing or taking input until OnRSGuiResume is called.
		pPopupAccount.SetUpInfo(3, gameObject, szDisplay, true);
		
		m_flagPasue = true;
	}
	
	public void OnRSGuiResume()
	{
		m_flagPasue = false;
	}
}

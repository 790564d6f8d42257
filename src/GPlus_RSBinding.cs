/*
 * Registers the game with the G-Plus service once, shows its login UI on Android and records the
 * login result. gplus_launch calls gplus_init first when registration has not happened.
 * Registration creates an invisible cube carrying RSglcallback and calls the Java registerGame
 * with the current Unity activity. On login success the callback stores the user sid and a
 * connected flag on the login object. gplus_logOut clears the init flag, so the next launch
 * registers again.
 */
using System.Timers;
using UnityEngine;

internal class RSGPlusBinding : GPlusBinding
{
	public RSGPlusBinding()
	{
	}

	public static void gplus_init(string szGameID = "YOUR_GAME_ID" ,string szKey = "YOUR_GAME_KEY")
	{
		Debug.Log("RSGPlusBinding gplus_init!!");
		if( _bGPlusInit == false )
		{
			RSgameplus.RegisterGame(szGameID , szKey);
			_bGPlusInit = true;
		}
	}

	public static void gplus_launch()
	{

		Debug.Log("RSgameplus gplus_launch!!");
		if( Application.platform == RuntimePlatform.Android )
		{
			if( _bGPlusInit == true )
			{
				glloginui.Show();
			}
			else
			{
				gplus_init();
				// Once init has set the flag, this second call takes the Show branch.
				gplus_launch();
			}
		}

	}
	
	public static void gplus_logOut()
	{
		_bGPlusInit = false;
		GPlusBinding.gplus_logOut ();
	}
	
}



internal class RSgameplus : gameplus
{
	public RSgameplus()
	{
	}

	public static void CreateObj()
	{
		// Zero scale plus a disabled renderer keeps the cube invisible while it carries the
		// callback component.
		float fScale = 0.0f;

		 GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
		obj.name = "gameplus_obj";
		obj.renderer.enabled = false;
		obj.AddComponent( "RSglcallback" );
		
		obj.transform.localScale = new Vector3( fScale , fScale , fScale );
	}

	
	public static void RegisterGame(string id, string key)
	{
		Debug.Log("RSgameplus RegisterGame!!");
		
		CreateObj ();
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				cls_CompassActivity.CallStatic("registerGame" , jo, id, key);
			}
		}
	}
	
}


internal class RSglcallback : glcallback {

	public RSglcallback()
	{
	}
	
	public override void GLLoginSuccess(string str)
	{
		Debug.Log( "RSglcallback GLLoginSuccess!! : " + str );

		glpushui.Start ( 4 );
		SingleTon.MyChar.m_pLoginMain.m_strGPlusSID = gameplus.GetUserSid();
		SingleTon.MyChar.m_pLoginMain.m_flagConnect = true;
	}

	
	public override void GLChargeDismiss( string str )
	{
		Debug.Log( "RSglcallback GLChargeDismiss!! : " + str );
	}

}

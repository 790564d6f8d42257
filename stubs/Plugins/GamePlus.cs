// Stand-in for the Google+ sign-in plugin (gameplus, GPlusBinding, glcallback, glloginui, glpushui, cls_CompassActivity): signs in the account the start names, checking nothing.
using UnityEngine;

public static class GPlusSettings
{
	// The account a sign-in reports; the start sets it from --account.
	public static string Account = "player1";
}

public class gameplus
{
	static string s_User;

	public static bool IsLogin() { return s_User != null; }
	public static string GetUserSid() { return s_User ?? ""; }
	public static string GetUserId() { return s_User ?? ""; }
	public static void ExitGamePlus() { s_User = null; }

	internal static void SignIn() { s_User = GPlusSettings.Account; }
}

public class GPlusBinding
{
	protected static bool _bGPlusInit;

	// Signs the user out, so the sign-in button shows again.
	public static void gplus_logOut()
	{
		gameplus.ExitGamePlus();
	}
}

// Answers of the sign-in; the SDK sends them to the "gameplus_obj" object.
public class glcallback : MonoBehaviour
{
	public virtual void GLLoginSuccess(string str)
	{
	}

	public virtual void GLChargeDismiss(string str)
	{
	}
}

public static class glloginui
{
	// Signs in at once and reports success to the callback object.
	public static void Show()
	{
		gameplus.SignIn();
		GameObject obj = GameObject.Find("gameplus_obj");
		if (obj != null) obj.SendMessage("GLLoginSuccess", GPlusSettings.Account, SendMessageOptions.DontRequireReceiver);
	}
}

public static class glpushui
{
	public static void Start(int n)
	{
	}
}

public static class cls_CompassActivity
{
	public static void CallStatic(string method, params object[] args)
	{
	}
}

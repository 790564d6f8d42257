// The scene table: what each scene of the game holds (the game ships no scene files), as read off the code.
using UnityEngine;

public static class Scenes
{
	public const string First = "LoadingMain";

	public static void Register()
	{
		StandIn.RegisterScene(First, () => { Camera(); new GameObject("LoadingMain").AddComponent("LoadingMain"); });
		StandIn.RegisterScene("PreLoad", () => Camera().AddComponent("PreLoadData"));
		StandIn.RegisterScene("Login", () => Camera().AddComponent("LoginMain"));
		StandIn.RegisterScene("EmptyLoading", () => Camera());
		StandIn.RegisterScene("InfoMode", () => { Camera(); new GameObject("InfoModeUI").AddComponent("InfoMain"); });
		StandIn.RegisterScene("FriendInfoMode", () => { Camera(); new GameObject("FriendInfoUI").AddComponent("FriendInfoMain"); });
		StandIn.RegisterScene("BattleMode", () => { Camera(); new GameObject("GameMain").AddComponent("GameMain"); });

		// The additive scenes' loader scripts are not in src/: these do what their callers expect of them.
		StandIn.RegisterScene("LoadBrother", () =>
		{
			SingleTon.Brother.OnShowBrotherObject(SingleTon.Brother.m_flagEquipWeapon);
			SingleTon.MyChar.OnClosePopupMessage();
		});
		StandIn.RegisterScene("LoadElderObject", () =>
		{
			var me = SingleTon.MyChar;
			GlobalData.g_Map.OnInstallElderObject(me.m_bBattleModeType, me.m_wBattleRefID, me.m_wBattleLevel);
		});
		StandIn.RegisterScene("LoadBattleObject", () =>
		{
			var me = SingleTon.MyChar;
			GlobalData.g_Map.OnInstallMapObject(me.m_bBattleModeType, me.m_wBattleRefID, me.m_wBattleLevel);
			me.m_pGameMain.SetBattleObject();
		});
		StandIn.RegisterScene("LoadOtherBrother", () =>
		{
			CharTemplate brother = GlobalData.LoadCharTemplate(1, StringData.GetStringData(StringData.GlobalData_7));
			var go = (GameObject)UnityEngine.Object.Instantiate(brother.m_Prefab);
			go.name = "OtherBrother";
			go.GetComponent<BrotherObject>().OnSetupEquipItem(SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo);	// as Map.cs sets up another's brother
			SingleTon.MyChar.m_pFriendInfoMain.SetBrotherObject(go);
		});
	}

	// Every scene that draws the legacy GUI has a "Main Camera" tagged MainCamera with a GUILayer.
	static GameObject Camera()
	{
		var go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		go.AddComponent<GUILayer>();
		return go;
	}
}

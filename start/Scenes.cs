// The scene table: what each scene of the game holds (the game ships no scene files), as ../shared/ref/scenes.md reads it off the code.
using System;
using System.Linq;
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

	public static void SetStatic(string type, string field, object value)
	{
		var t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).FirstOrDefault(x => x != null)
			?? System.Reflection.Assembly.Load("Game").GetType(type);
		var f = t?.GetField(field);
		if (f != null) f.SetValue(null, value);
	}
}

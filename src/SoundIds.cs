// Ids of the sound table, as the screens name them; all go (ushort) to RSSoundMgr.OnFXSoundPlay.
// 1000 is the button click and 1005 the open/click sound of the UI.

public enum eFXSoundTable
{
	e1000_UIBTN			= 1000,
	e1005_UIBTN_OPEN	= 1005,
	e1017_PRAY			= 1017,
}

public enum SND_ENUM
{
	FX_1000_BUTTON_N	= 1000,
	FX_1005_UI_CLICK	= 1005,
}

public enum eFxSND
{
	SND_UI_BASIC		= 1000,
}

public enum eFXSoundList
{
	FX_SND_BUTTON		= 1000,
	FX_SND_BUTTON_L		= 1005,
}

public enum eSOUND_LIST
{
	SOUND_IFX51			= 1000,
}

public enum eDefaultFX
{
	FX_BUTTON_02		= 1005,
}

public enum eFXSoundType
{
	FST_Inter_Pika_Mail			= 1008,
	FST_Inter_Pika_Mail_Silence	= 1000,
}

public static class CommonData
{
	public enum eFXSOUND
	{
		UNEQUIP			= 1005,
		ENHANCE_SUCCESS	= 1009,
		ENHANCE_FAIL	= 1010,
		ITEM_EFFECT		= 1014,
	}
}

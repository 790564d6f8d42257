/// <summary>
/// The sister's one-line reactions: 14 kinds, angel lines first, then the devil lines
/// (StringData.SisterEmotionTalkTemplate_0..27). Kinds 6 to 11 are the random idle lines.
/// </summary>
public class SisterEmotionTalkTemplate
{
	public enum eEmotionTalkType
	{
		NO = 0,
		HI,
		THANKYOU,
		NOTOUCH,
		ELDERLEVELUP,
		COUNT = 14,
	}

	/// <summary>
	/// Before Init runs, all 28 entries are null, so GetString returns an empty string for every
	/// kind.
	/// </summary>
	private string[] m_szTalk = new string[(int)eEmotionTalkType.COUNT * 2];

	public void Init()
	{
		// The order is the lookup rule: entries 0 to 13 are the angel lines by kind, and entries
		// 14 to 27 are the devil lines of the same kinds.
		m_szTalk = new string[]
		{
			StringData.SisterEmotionTalkTemplate_0, StringData.SisterEmotionTalkTemplate_1, StringData.SisterEmotionTalkTemplate_2, StringData.SisterEmotionTalkTemplate_3,
			StringData.SisterEmotionTalkTemplate_4, StringData.SisterEmotionTalkTemplate_5, StringData.SisterEmotionTalkTemplate_6, StringData.SisterEmotionTalkTemplate_7,
			StringData.SisterEmotionTalkTemplate_8, StringData.SisterEmotionTalkTemplate_9, StringData.SisterEmotionTalkTemplate_10, StringData.SisterEmotionTalkTemplate_11,
			StringData.SisterEmotionTalkTemplate_12, StringData.SisterEmotionTalkTemplate_13, StringData.SisterEmotionTalkTemplate_14, StringData.SisterEmotionTalkTemplate_15,
			StringData.SisterEmotionTalkTemplate_16, StringData.SisterEmotionTalkTemplate_17, StringData.SisterEmotionTalkTemplate_18, StringData.SisterEmotionTalkTemplate_19,
			StringData.SisterEmotionTalkTemplate_20, StringData.SisterEmotionTalkTemplate_21, StringData.SisterEmotionTalkTemplate_22, StringData.SisterEmotionTalkTemplate_23,
			StringData.SisterEmotionTalkTemplate_24, StringData.SisterEmotionTalkTemplate_25, StringData.SisterEmotionTalkTemplate_26, StringData.SisterEmotionTalkTemplate_27,
		};
	}

	public string GetString( eAngelDevilType eType, eEmotionTalkType eKind )
	{
		// The devil lines sit COUNT entries later. For example, devil THANKYOU (2) gives 2 + 14 =
		// 16, which is SisterEmotionTalkTemplate_16. Any type other than eADT_Devil reads the
		// angel half.
		int nIndex = (int)eKind + ( eType == eAngelDevilType.eADT_Devil ? (int)eEmotionTalkType.COUNT : 0 );
		// A kind cast from an out-of-range number, or a line left null, gives an empty string
		// instead of throwing.
		if( nIndex < 0 || nIndex >= m_szTalk.Length || m_szTalk[nIndex] == null )
			return string.Empty;

		return m_szTalk[nIndex];
	}
}

using UnityEngine;

/// <summary>
/// Platform of the running client: 1 = PC, 2 = iPhone, 3 = Android.
/// </summary>
public class RSSystemInfo
{
	public byte m_bOsType;

	public RSSystemInfo()
	{
		switch (Application.platform)
		{
		case RuntimePlatform.Android:
			m_bOsType = 3;
			break;
		case RuntimePlatform.IPhonePlayer:
			m_bOsType = 2;
			break;
		default:
			m_bOsType = 1;
			break;
		}
	}

	public bool IsPcFlatform()
	{
		return m_bOsType == 1;
	}
}

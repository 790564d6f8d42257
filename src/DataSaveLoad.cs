/*
 * Reads text from three sources and wraps PlayerPrefs for keyed string, int and float storage.
 * ReadFileFromResource loads a TextAsset through AssetBundleModule; the two disk readers decode
 * UTF-8 in chunks through the shared 1024-byte buffer b. The prefs methods pass straight through,
 * and ClearAccountNWorldInfo overwrites four saved account and world keys.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;

public class DataSaveLoad {

	FileStream m_Fs;
	UTF8Encoding utf8;
	byte[] b = new byte[1024];
	public TextAsset m_TextAsset;
	
	public string ReadFileFromResource( string fileName )
	{
		// The name is placed between the TextData/ folder and the localized postfix, so one call
		// picks the variant for the current language.
		m_TextAsset = (TextAsset)AssetBundleModule.Load("TextData/" + fileName + StringData.GetLocalizedFilePostFix (), typeof(TextAsset)  );
		return m_TextAsset.text;
	}

	public string ReadFileFromSDCard( string fileName )
	{
		// A missing file leaves this empty string as the result, while any thrown exception
		// replaces it with the exception text.
		string result = string.Empty;
		try
		{

			string filepath = "../../sdcard/Raldeno/" + fileName;
			
		
			if( File.Exists( filepath ) )
			{
				m_Fs = File.OpenRead( filepath);
				utf8 = new UTF8Encoding(true);
				// A Decoder keeps state between reads, so a multibyte character split across two
				// 1024-byte chunks is still decoded whole.
				Decoder dec = utf8.GetDecoder();
				// Sized by GetMaxCharCount so the characters from one full chunk always fit.
				char[] c = new char[utf8.GetMaxCharCount(b.Length)];
				
				int read;
				while( (read = m_Fs.Read(b, 0, b.Length)) > 0 )
					result += new string(c, 0, dec.GetChars(b, 0, read, c, 0));
				
				m_Fs.Close();
			}
		}
		catch(Exception e)
		{
			result = e.ToString();
		}
		
		return result;
	}

	public string ReadFileFromID( string szFileName )
	{
		string result = string.Empty;
		try
		{
			// Reads the Resources folder directly from disk under Application.dataPath, not
			// through the asset loader.
			string szPath = Application.dataPath + "/Resources/";
			string szFilePath = szPath + szFileName;

			if( File.Exists( szFilePath ) )
			{
				m_Fs = File.OpenRead( szFilePath);
				utf8 = new UTF8Encoding(true);
				Decoder dec = utf8.GetDecoder();
				char[] c = new char[utf8.GetMaxCharCount(b.Length)];
				
				int read;
				while( (read = m_Fs.Read(b, 0, b.Length)) > 0 )
					result += new string(c, 0, dec.GetChars(b, 0, read, c, 0));
				
				m_Fs.Close();
			}
		}
		catch(Exception e)
		{
			result = e.ToString();
		}
		
		return result;
	}

	
	public void SavePrefsforString (string key, string value)
	{
		PlayerPrefs.SetString (key, value);
	}
	
	public string LoadPrefsforString(string key)
	{
		return PlayerPrefs.GetString(key);
	}
	
	public void SavePrefsforInt(string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}
	
	public int LoadPrefsforint(string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	public void SavePrefsforFloat(string key, float value)
	{
		PlayerPrefs.SetFloat (key, value);
	}
	
	public float LoadPrefsforFloat(string key)
	{
		return PlayerPrefs.GetFloat (key);
	}

	public void DeleteAll()
	{
		PlayerPrefs.DeleteAll ();
	}

	public void Delete(string key)
	{
		PlayerPrefs.DeleteKey (key);
	}

	public void ClearAccountNWorldInfo()
	{
		Debug.Log ("ClearAccountNWorldInfo");
		// Zero and empty values overwrite the keys rather than deleting them.
		SavePrefsforInt("flagSaveID", 0);
		SavePrefsforString("szSaveID", string.Empty);
		SavePrefsforString("szSavePwd", string.Empty);
		SavePrefsforInt("SaveWorldID", 0);
	}

}

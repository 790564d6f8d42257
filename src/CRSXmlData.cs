using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using UnityEngine;

/// <summary>
/// XML 데이처 I/0 처리 단계를 template 으로 추상화 한것 .
/// LoadData,SaveData 시 기본 데이터포멧 경로 및 파일명을 지정하면 
///  해당 지정된 "경로/파일포멧" 으로 데이터에 접근하게됨.
/// LoadData,SaveData에 이미  "경로/파일포멧" 이 지정되어 있으면 해당 paramater을 사용함.
/// 모든 class에 대한 XMLSerializing이 지원 가능
/// </summary>
/// 
public class CRSXmlData<T>
{
    public CRSXmlData()
    {
    }

    public bool LoadData(ref T tAllocData)
    {
        return CRSXmlDataAccesor.LoadData<T>(ref tAllocData, null);
    }

    public bool LoadData(ref T tAllocData, string loadfileName)
    {
        return CRSXmlDataAccesor.LoadData<T>(ref tAllocData, loadfileName, null);
    }

    public bool LoadData(ref T tAllocData, string loadfileName, string loadfilePath)
    {
        return CRSXmlDataAccesor.LoadData<T>(ref tAllocData, loadfileName, loadfilePath);
    }

    public bool SaveData(ref T tAllocData)
    {
        return CRSXmlDataAccesor.SaveData<T>(ref tAllocData, null, null);
    }

    public bool SaveData(ref T tAllocData, string loadfileName)
    {
        return CRSXmlDataAccesor.SaveData<T>(ref tAllocData, loadfileName, null);
    }

    public bool SaveData(ref T tAllocData, string loadfileName, string loadfilePath)
    {
        return CRSXmlDataAccesor.SaveData<T>(ref tAllocData, loadfileName, loadfilePath);
    }
}

/// <summary>
/// Failures never throw out of here; loads and saves report them only through the returned bool.
/// </summary>
public static class CRSXmlDataAccesor
{
    public static bool LoadData<T>(ref T tAllocData)
    {
        return LoadData<T>(ref tAllocData, null);
    }

    public static bool LoadData<T>(ref T tAllocData, string loadfileName)
    {
        return LoadData<T>(ref tAllocData, loadfileName, null);
    }

    /// <summary>
    /// XML Serializing Loader.
    /// TextAsset를 불러오는것을 기본으로 함.
    /// </summary>
    /// <param name="tAllocData"> refence parameter ( generic ) </param>
    /// <param name="loadfileName"> 기본포멧은 class명과 동일,확장자 <b>".txt"</b> 지정 
    /// <para>string paramater 값이 있을시 해당 파일명을 사용하고,확장자 ".txt"와 </para>
    /// <para> 파라미터에 경로까지 지정할 경우 파일명,경로를 분리 시 에러발생 할수 있음. </para> </param>
    /// <param name="loadfilePath">string paramater 값이 없을시 <b> "./" </b> 경로의 파일을 먼저 읽고,
    /// 실패하면 리소스의 "XMLData/" 에서 읽음.</param>
    /// <param name="bUnityResourcePath"> false 이면 loadfilePath 경로의 파일에서 직접 읽음 </param>
    /// <returns></returns>
    public static bool LoadData<T>(ref T tAllocData, string loadfileName, string loadfilePath, bool bUnityResourcePath = true)
    {
        // tAllocData is assigned only after deserialization succeeds, so on false it keeps its
        // previous value.
        bool bReturn = true;

        // With no path, a plain file in the working folder is tried first; that nested call has a
        // path, so it never recurses further.
        if (loadfilePath == null)
        {
            GetDefaultLoadingXmlPath(out loadfilePath, false);

            bool haveXmlWrited = LoadData<T>(ref tAllocData, loadfileName, loadfilePath, false);
            if (haveXmlWrited)
            {
                return true;
            }
            else
            {
                // bUnityResourcePath keeps its value here, so with the default true this path goes
                // unused and the resource is looked up by name alone.
                GetDefaultLoadingXmlPath(out loadfilePath, true);
            }
        }

        if (loadfileName == null)
        {
            // The default name is the type's full name, namespace included.
            loadfileName = typeof(T).ToString();
        }

        try
        {
            string xmlData;
            if (bUnityResourcePath == true)
            {
                // No extension is added here, while the plain-file branch always appends ".txt",
                // even when the name already has it.
                string resourcePath = "XMLData/" + loadfileName;
                TextAsset xmlText = (TextAsset)AssetBundleModule.Load(resourcePath, typeof(TextAsset));
                // A missing resource ends in the catch below, so the call returns false.
                xmlData = xmlText.text;
                xmlText = null;
            }
            else
            {
                // Path and name are joined by plain concatenation, so loadfilePath must end with a
                // separator.
                string texFilePath = loadfilePath + loadfileName + ".txt";
                StreamReader fileReader = File.OpenText(texFilePath);
                xmlData = fileReader.ReadToEnd();
                fileReader.Close();
            }

            // The text is re-encoded to UTF-8 bytes so the reader parses a byte stream.
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(xmlData));
            XmlSerializer SerializerObj = new XmlSerializer(typeof(T));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // A null resolver keeps DTDs and external entities from being fetched while reading.
            readerSettings.XmlResolver = null;
            XmlReader xmlReader = XmlReader.Create(memoryStream, readerSettings);
            // Load Data FOM XMLFile ( Serialze To Struct ) 
            tAllocData = (T)SerializerObj.Deserialize(xmlReader);
            memoryStream.Close();
        }
        catch (Exception e)
        {
            bReturn = false;
        }
        return bReturn;
    }

    public static bool SaveData<T>(ref T tAllocData)
    {
        return SaveData<T>(ref tAllocData, null, null);
    }

    public static bool SaveData<T>(ref T tAllocData, string loadfileName)
    {
        return SaveData<T>(ref tAllocData, loadfileName, null);
    }

    /// <summary>
    /// XML Serializing SAVE Function
    /// 저장은 FileStream으로 저장 처리.
    /// </summary>
    /// <param name="tAllocData"> 저장할 데이터 </param>
    /// <param name="loadfileName"> : 기본포멧은 class명과 동일,확장자 ".txt" 지정 
    /// string paramater 값이 있을시 해당 파일명을 사용하고,확장자 ".txt"와 
    /// 파라미터에 경로까지 지정할 경우 파일명,경로를 분리 시 에러발생 할수 있음. </param>
    /// <param name="loadfilePath">: 기본 경로는 Application.dataPath + "/Resources/XMLData/"
    /// ":string paramater 값이 없을시 지정된 경로 사용함.</param>
    /// <returns></returns>
    public static bool SaveData<T>(ref T tAllocData, string loadfileName, string loadfilePath)
    {
        bool bReturn = true;

        if (loadfilePath == null)
        {
            GetDefaultLoadingXmlPath(out loadfilePath);
        }

        if (loadfileName == null)
        {
            loadfileName = typeof(T).ToString();
        }

        if (!loadfileName.EndsWith(".txt"))
        {
            // 확장자 ".txt" 가 없는 경우 붙임
            loadfileName += ".txt";
        }

        try
        {
            // Serializing into memory first means the target file is opened, and truncated by
            // FileMode.Create, only after serialization has succeeded.
            XmlTextWriter objWriter = new XmlTextWriter(new MemoryStream(), Encoding.UTF8);
            objWriter.Formatting = System.Xml.Formatting.Indented;

            XmlSerializer SerializerObj = new XmlSerializer(typeof(T));
            SerializerObj.Serialize(objWriter, tAllocData);

            MemoryStream srcStream = (MemoryStream)objWriter.BaseStream;

            // save to files 
            string xmlFilePath = loadfilePath + loadfileName;
            FileStream fileWriter = new FileStream(xmlFilePath, FileMode.Create);
            fileWriter.Write(srcStream.ToArray(), 0, (int)srcStream.Length);

            fileWriter.Close();
            srcStream.Close();
        }
        catch (Exception e)
        {
            bReturn = false;
        }

        return bReturn;
    }

    /// <summary>
    /// Both results end with '/', as the callers' concatenation expects.
    /// </summary>
    public static void GetDefaultLoadingXmlPath(out string strDefaultLoadPath, bool bUnityResourcePath = true)
    {
        try
        {
            if (bUnityResourcePath == true)
            {
                strDefaultLoadPath = Application.dataPath + "/Resources/XMLData/";
            }
            else
            {
                strDefaultLoadPath = "./";
            }
        }
        catch (Exception e)
        {
            string strException = "GetDefaultLoadingPath exception : " + e;
            // If building the Unity path throws, the working folder is used instead.
            strDefaultLoadPath = "./";
        }
    }

    private static string UTF8ByteArrayToString(byte[] characters)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        string constructedString = encoding.GetString(characters);
        return (constructedString);
    }

    private static byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }
}

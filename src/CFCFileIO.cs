/*
 * Static helpers for file-system work through System.IO. They build paths under
 * Application.persistentDataPath, copy and delete files and folders, and save or load textures as
 * PNG. The folder copy recurses through itself and goes through CopyFile, which creates missing
 * destination directories. Failures are written to the Unity log through StringData messages.
 */
using UnityEngine;
using System.IO;

public class CFCFileIO
{
	public CFCFileIO()
	{
	}

	
	///파일 PATH 관련 함수.
	
	public static string getPathByFileName(string szFileName = null, string szSubDirectory = null)
	{
		string szFullPath = string.Empty; 

		if(szSubDirectory == null) szSubDirectory = string.Empty;
		else szSubDirectory += "/";

		szFullPath = Application.persistentDataPath + "/" + szSubDirectory + szFileName;

		return szFullPath;
	}

	//주어진 파일명을 삭제합니다.
	public static void DeleteFileName(string szFileName)
	{
		// A missing file is skipped; when the file exists, its Unity ".meta" sidecar with the same
		// name is deleted too.
		if(File.Exists(szFileName))
		{
			File.Delete(szFileName);

			File.Delete(szFileName + ".meta");
		}
	}
	
	public static void CopyFile(string sourceFile, string destFile)
	{
		// Creates the destination's folder first, because File.Copy does not create directories.
		string szDestDir = Path.GetDirectoryName(destFile);

		if (Directory.Exists(szDestDir) == false)
		{
			Debug.Log(StringData.GetStringData(StringData.CFCFileIO_0, szDestDir.ToString()));
			Directory.CreateDirectory(szDestDir);
		}

		try
		{
			// Overwrite is true, so an existing destination file is replaced; any exception is
			// logged, not rethrown.
			File.Copy(sourceFile, destFile, true);
		}
		catch(System.Exception e)
		{
			Debug.Log(StringData.GetStringData(StringData.CFCFileIO_1, e.ToString()));			
		}	        
    }

	public static void CreateDirectory(string destFolder)
	{
		// Path.GetDirectoryName gives the parent of the argument, so this creates the folder that
		// contains the given path, not a folder named by its last segment.
		string destDir = Path.GetDirectoryName(destFolder);
		
		if (Directory.Exists(destDir) == false)
		{
			Directory.CreateDirectory(destDir);
		}		
	}

    //폴더명에 .확장자 입력하면 안됩니다.(예 (X: BIP.export, O: BIP)
    public static void CopyFolder(string sourceFolder, string destFolder)
    {
		// Files are copied first, then each subfolder is copied by a recursive call into a
		// same-named folder under destFolder.
		CreateDirectory(destFolder);
        string[] files = Directory.GetFiles(sourceFolder);
        string[] folders = Directory.GetDirectories(sourceFolder);

        foreach (string file in files)
        {
            string name = Path.GetFileName(file);
            string dest = Path.Combine(destFolder, name);
			CopyFile(file, dest);
        }

        foreach (string folder in folders)
        {
            string name = Path.GetFileName(folder);
            string dest = Path.Combine(destFolder, name);
            CopyFolder(folder, dest);
        }
    }

	public static void DeleteFolder(string szPath)
	{
		DirectoryInfo di = new DirectoryInfo(szPath);

		if( di.Exists)
		{            
            // Every file in every subfolder is reset to Normal attributes, so read-only files do
            // not stop the recursive delete below.
            FileInfo[] aFileInfo = di.GetFiles("*.*", SearchOption.AllDirectories);

            foreach(FileInfo fi in aFileInfo)
            {
            	fi.Attributes = FileAttributes.Normal;
            }          
      
		  	Directory.Delete (szPath, true);
		}
		else
			Debug.Log(StringData.GetStringData(StringData.CFCFileIO_2, szPath.ToString()));
	}

    public static void saveTexture(Texture2D pTexture, string szSavedPath)
    {
        if (pTexture != null && szSavedPath != null)
        {
			CreateDirectory(szSavedPath);
		
            // CreateNew makes FileStream throw if a file already exists at this path.
            FileStream pFile = new FileStream(szSavedPath, FileMode.CreateNew);
            BinaryWriter pBnWrt = new BinaryWriter(pFile);
            pBnWrt.Write(pTexture.EncodeToPNG());
            pBnWrt.Close();
            pFile.Close(); 

			Debug.Log(StringData.GetStringData(StringData.CFCFileIO_3, szSavedPath.ToString()));
        }
    }

    public static Texture2D loadTexture(string szSavedPath)
    {
        if (szSavedPath != null)
        {
            WWW pWWW = new WWW("file://" + szSavedPath);
            while (!pWWW.isDone) { }
            return pWWW.texture;
        }
        return null;
    }
}

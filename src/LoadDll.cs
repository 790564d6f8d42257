/*
 * Wraps four native entry points from the delete library, each returning a pointer that is read as
 * an ANSI string. Only RunDllDelete returns that string; the other three discard it. Any
 * exception, such as a missing library, yields an empty string or is ignored.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
public class LoadDll  {

	[DllImport("delete", EntryPoint = "Delete")]
	private static extern System.IntPtr Delete();
	[DllImport("delete", EntryPoint = "ApplicationExit")]
	private static extern System.IntPtr ApplicationExit();



	[DllImport("delete", EntryPoint = "OnKeepScreen")]
	private static extern System.IntPtr OnKeepScreen();
	[DllImport("delete", EntryPoint = "OnReleaseScreen")]
	private static extern System.IntPtr OnReleaseScreen();
	

	public string RunDllDelete()
	{
		try
		{
			IntPtr hello = Delete();		
			// A null pointer makes PtrToStringAnsi return null.
			string result = Marshal.PtrToStringAnsi(hello); 
			return result;
		}
		catch (Exception e)
		{
			return string.Empty;
		}
	}	
	
	public void RunDllExit()
	{
		try
		{
			IntPtr hello = ApplicationExit();		
			string result = Marshal.PtrToStringAnsi(hello); 
		}
		catch (Exception e)
		{
		}
	}

	public void RunDllKeep()
	{
		try
		{
			IntPtr hello = OnKeepScreen();		
			string result = Marshal.PtrToStringAnsi(hello); 
		}
		catch (Exception e)
		{
		}
	}	
	
	public void RunDllRelease()
	{
		try
		{
			IntPtr hello = OnReleaseScreen();		
			string result = Marshal.PtrToStringAnsi(hello); 
		}
		catch (Exception e)
		{
		}
	}
	
}

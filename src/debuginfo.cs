/*
 * Draws a debug overlay of memory use, counts of loaded engine objects, average FPS and appended
 * text. One instance is found or created through Instance and kept across scene loads. FixedUpdate
 * recounts objects every two seconds into static fields, and OnGUI updates the FPS average and
 * peak memory, then prints them all. Without a GUIText the component disables itself, which stops
 * FixedUpdate and OnGUI, so nothing is counted or drawn.
 */
using UnityEngine;
using System;

[RequireComponent (typeof(GUIText))]
public class DebugInfo : MonoBehaviour
{
	/// <summary>
	/// These statics hold the latest counts and readings, so they outlive any one instance.
	/// </summary>
	private static DebugInfo 		m_Instance;

	private static float			_fUpdateTime	= 2.0f;
	private static float			_fDelta;

	private static int				nUnityEngine_Object;
	private static int				nText;
	private static int				nTexture;
	private static int				nAudioClip;
	private static int				nMesh;
	private static int				nMaterial;
	private static int				nGameObject;
	private static int				nComponent;
	private static float			nFPS;
	private static double			_fMemoryMaximum;
	
	private static string			_szDebugString	= string.Empty;
	
	private FPS						m_FPS;
	
	private	float					m_fAccum				= 0;
	private	float					m_fFrames 				= 0;
	private	float					m_fTimeleft 			= 0;
	
	public float 					m_fUpdateInterval 		= 2;

	

	/// <summary>
	/// Returns the cached instance, else one found in the scene, else a new "DebugInfo" object with
	/// the component added.
	/// </summary>
	public static DebugInfo Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(DebugInfo)) as DebugInfo;
				if(m_Instance == null)
				{
					GameObject go = new GameObject("DebugInfo");
					m_Instance = go.AddComponent(typeof(DebugInfo)) as DebugInfo;
				}
			}
			return m_Instance;
		}
	}

	
	private Rect _btDebug1;
	private Rect NewRect;
	
	void Awake()
	{
		DontDestroyOnLoad(this);
		
		m_FPS = new FPS();
		_btDebug1 = new Rect(0f,300.0f,100f,50f);
		
		
	}
	
	void Start () {
		if(!guiText)
		{
			enabled=false;
			return;
		}
		m_fTimeleft = m_fUpdateInterval;
		
	}
	
	void OnApplicationQuit()
	{ 
		// Clears the cached instance on quit, so the next Instance call searches again.
		m_Instance = null;
	}
	
	
	void FixedUpdate () 
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so this sums two seconds of fixed
		// steps before recounting.
		_fDelta += Time.deltaTime;
		if ( _fDelta > _fUpdateTime )
		{
			// FindObjectsOfTypeAll also counts loaded objects outside the scene, such as assets.
			// Each type is counted by a separate full scan.
			nUnityEngine_Object = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.Object)).Length;
			nText = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.TextAsset)).Length;
			nTexture = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.Texture)).Length;
			nAudioClip = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.AudioClip)).Length;
			nMesh = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.Mesh)).Length;
			nMaterial = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.Material)).Length;
			nGameObject = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.GameObject)).Length;
			nComponent = UnityEngine.Object.FindObjectsOfTypeAll (typeof(UnityEngine.Component)).Length;
			_fDelta = 0;
		}
	}
	
	/// <summary>
	/// Uses the same averaging as FPS, but runs once per OnGUI event that passes the filter rather
	/// than once per frame, and stores the result in nFPS.
	/// </summary>
	void FPSCall()
	{
		m_fTimeleft -= Time.deltaTime;
		m_fAccum += Time.timeScale/Time.deltaTime;
		++m_fFrames;
		
		if( m_fTimeleft <= 0.0 ) 
		{
			nFPS = m_fAccum / m_fFrames;
			m_fTimeleft = m_fUpdateInterval;
			m_fAccum = 0f;
			m_fFrames = 0f;
		}
	}
	
	void OnGUI()
	{
		GUI.depth = -1000;

		if (!SingleTon.MyChar.CheckGUIVisible())
			return;

		if (!Event.current.type.Equals(EventType.Layout) &&
		    !Event.current.type.Equals(EventType.Repaint) &&
		    !Event.current.type.Equals(EventType.MouseDown) &&
		    !Event.current.type.Equals(EventType.MouseUp) &&
		    !Event.current.type.Equals(EventType.Used))
			return;

		FPSCall();
		// Converts bytes to megabytes: 52428800 bytes gives 50.00.
		double nMemoryCur = (System.GC.GetTotalMemory(false)/1048576.0f);
		
		// Keeps the highest reading since start in a static field.
		if (_fMemoryMaximum < nMemoryCur)
		{
			_fMemoryMaximum = nMemoryCur;
		}
		
		GUI.Label(new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(298), GlobalData.CalScreenHeight(278)),
	              "usedHeapSize : " + UnityEngine.Profiler.usedHeapSize + "\n" +
	              "graphicsMemorySize : " + SystemInfo.graphicsMemorySize + "\n" +
	              "systemMemorySize : " + SystemInfo.systemMemorySize + "\n" + 
	              "System.GC.GetTotalMemory : " + (nMemoryCur).ToString("f2") + " Mb\n" +
	              "MemoryMaximum : " + _fMemoryMaximum + " Mb\n" +
	              "All : " + nUnityEngine_Object + "\n" +
	              "TextAsset : " + nText + "\n" +
	              "Textures : " + nTexture + "\n" +
	              "AudioClips : " + nAudioClip + "\n" +
	              "Meshes : " + nMesh + "\n" +
	              "Materials : " + nMaterial + "\n" +
	              "GameObjects : " + nGameObject + "\n" +
	              "Components : " + nComponent + "\n" +
	              "FPS : " + nFPS.ToString("f2") + "\n" +
	              "--------------------------------------------\n" +
	              "Debug String : " + _szDebugString,GlobalData.GetGUIStyle (eGUIStyle.Text18));
	}
	
	/// <summary>
	/// Each call adds a new line. The text only grows, since this class never clears it.
	/// </summary>
	public void addDebugText(string szText)
	{
		_szDebugString += "\n";
		_szDebugString += szText;
	}
}

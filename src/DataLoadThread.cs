/*
 * The constructor stores the type, owner and callback name with status 0, then starts a new thread
 * running OnStart, which sets m_bStatus to 1 and then to 2. These public fields are written from
 * that thread with no locking.
 */
using System.Threading;
using UnityEngine;

public class DataLoadThread
{
	public float 			m_fPercent;
	
	public byte				m_bType;
	public byte				m_bStatus;
	
	public GameObject		m_pOwner;
	public GameObject		m_pGameObject;
	
	public string			m_szCallFunction;
	
	public DataLoadThread( byte bType, GameObject pGameObject, string szCallFunction )
	{
		m_fPercent = 0;
		m_bType = bType;		
		m_bStatus = 0;
		
		m_pOwner = pGameObject;
		m_szCallFunction = szCallFunction;
		
		ThreadStart oThreadStart;
		oThreadStart = new ThreadStart( this.OnStart );
		Thread oThread;
		oThread = new Thread( oThreadStart );
		oThread.Start();
	}
	
	public void OnStart()
	{
		m_bStatus = 1;
		m_bStatus = 2;
	}
}

/*
 * Stores an owner object and a callback name with status 0; OnStart only prints "OnStart" and
 * starts no thread.
 */
using UnityEngine;

public class TopThread {
	
	public UnityEngine.GameObject		m_pOwner;
	public string			m_szCallFunction;
	
	public byte				m_bStatus;
	
	public TopThread( GameObject pGameObject, string szCallFunction )
	{
		m_pOwner = pGameObject;
		m_szCallFunction = szCallFunction;
		m_bStatus = 0;
	}
	
	public void OnStart()
	{
		MonoBehaviour.print("OnStart");
	}
}

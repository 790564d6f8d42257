/*
 * Unity component holding a house object's ID, type, level, name and inventory, reset to defaults
 * in Start.
 */
using UnityEngine;

public class HouseObject : MonoBehaviour {
	public int m_dwObjectID;
	public byte m_bType;
	public byte m_bLevel;
	public string m_szName;
	public InventoryMgr m_InventoryMgr;
	void Start () {
	m_dwObjectID = 0;
	m_bType = 1;
	m_bLevel = 1;
	m_szName = string.Empty;
	m_InventoryMgr = new InventoryMgr();
	}
}

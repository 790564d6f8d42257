/*
 * Wraps an RSAnimationMgr built for the given GameObject and passes update and combat calls
 * straight to it, with OnHitted mapped to the manager's OnAttacked.
 */
using UnityEngine;
public class ElderAnimation
{
	public RSAnimationMgr m_AnimationMgr;
	
	public ItemTemplate m_pWeaponItemTemplate;

	/// <summary>
	/// The manager is woken right after it is created, so the wrapper can be used as soon as it is
	/// constructed.
	/// </summary>
	public ElderAnimation(GameObject pGameObject)
	{
		m_AnimationMgr = new RSAnimationMgr(pGameObject, (byte)1);
		m_pWeaponItemTemplate = null;
		m_AnimationMgr.OnAwakeAnimation();
	}
	
	public void SetWeaponItemTemplate(ItemTemplate pWeaponItemTemplate)
	{
		m_pWeaponItemTemplate = pWeaponItemTemplate;
	}
	
	public void OnUpdate(float fDeltaTime)
	{
		m_AnimationMgr.OnUpdate(fDeltaTime);
	}
	
	public void OnAttack(byte bAttackType)
	{
		m_AnimationMgr.OnAttack(bAttackType);
	}
	
	public void OnHitted(byte bHitType)
	{
		m_AnimationMgr.OnAttacked(bHitType);
	}
	
	public void OnDefend(byte bDefendType)
	{
		m_AnimationMgr.OnDefend(bDefendType);
	}
	
	public void OnStand(byte bStandType)
	{
		m_AnimationMgr.OnStand(bStandType);
	}
}

using UnityEngine;

/// <summary>
/// Battle and reward formulas. Their original values are not known; these compute plainly from the
/// stats the callers pass.
/// </summary>
public static partial class GlobalData
{
	public static Map g_Map;

	private const int AVOID_RATE		= 5;		// percent
	private const int RATE_MAX			= 30;		// cap, in percent, of the block and critical rates

	/// <summary>
	/// Rolls avoid, block and critical (percent chances), then damage = attack - defence / 2, at
	/// least 1, doubled on a critical. An avoided or blocked hit does no damage.
	/// </summary>
	private static ushort RollDamage(int nAttack, int nDefence, int nCriticalRate, int nBlockingRate, out bool flagAvoid, out bool flagBlocking, out bool flagCritical)
	{
		flagAvoid		= Random.Range(0, 100) < AVOID_RATE;
		flagBlocking	= !flagAvoid && Random.Range(0, 100) < Mathf.Min(nBlockingRate, RATE_MAX);
		flagCritical	= !flagAvoid && !flagBlocking && Random.Range(0, 100) < Mathf.Min(nCriticalRate, RATE_MAX);
		if (flagAvoid || flagBlocking)
			return 0;

		int nDamage = Mathf.Max(1, nAttack - nDefence / 2);
		if (flagCritical)
			nDamage *= 2;
		return (ushort)Mathf.Min(nDamage, ushort.MaxValue);
	}

	// A brother hitting the elder.
	public static ushort OnMobAttack(BrotherObject pAttacker, ElderObject pTarget, out bool flagAvoid, out bool flagBlocking, out bool flagCritical)
	{
		return RollDamage(pAttacker.m_wAP, pTarget.m_wDP, pAttacker.m_wCriticalRate, pTarget.m_wBlockingRate, out flagAvoid, out flagBlocking, out flagCritical);
	}

	// A mob hitting the elder: its attack comes from the balance row of its level.
	public static ushort OnMobAttack(MobObject pAttacker, ElderObject pTarget, out bool flagAvoid, out bool flagBlocking, out bool flagCritical)
	{
		BalanceTemplate pBalance = g_BalanceTemplateMgr.GetBalanceTemplate(pAttacker.m_wLevel);
		int nAttack = pBalance != null ? pBalance.m_wAP : pAttacker.m_wLevel * 10;
		int nCritical = pBalance != null ? pBalance.m_wCritical : 0;
		return RollDamage(nAttack, pTarget.m_wDP, nCritical, pTarget.m_wBlockingRate, out flagAvoid, out flagBlocking, out flagCritical);
	}

	// The elder hitting a brother; each step of the attack count (0 light .. 4 heavy) adds a quarter.
	public static ushort OnElderAttack(ElderObject pAttacker, BrotherObject pTarget, byte bAttackCount, out bool flagMiss, out bool flagDefense, out bool flagCritical)
	{
		ushort wDamage = RollDamage(pAttacker.m_wAP, pTarget.m_wDP, pAttacker.m_wCriticalRate, pTarget.m_wBlockingRate, out flagMiss, out flagDefense, out flagCritical);
		return (ushort)Mathf.Min(wDamage * (4 + bAttackCount) / 4, ushort.MaxValue);
	}

	/// <summary>
	/// A research item's stat grows by a tenth per grade; szEstimate shows the added part, e.g.
	/// stat 20 at grade 3 gives 26 and "(+6)".
	/// </summary>
	public static int CalculateAngelDevil(byte bGrade, byte bAngelDevilType, ushort wStat, byte bPos, out string szEstimate)
	{
		int nValue = wStat + wStat * bGrade / 10;
		szEstimate = nValue > wStat ? "(+" + (nValue - wStat) + ")" : string.Empty;
		return nValue;
	}

	// Bounty for a wanted target: 100 per brother level and 10 per point of notoriety.
	public static uint GetWantedMoney(ushort wBrotherLevel, ushort wNotorious)
	{
		return (uint)(wBrotherLevel * 100 + wNotorious * 10);
	}

	// The nearest collider under a screen point, seen from the main camera.
	public static GameObject PickObject(Vector2 vScreenPos)
	{
		if (Camera.main == null)
			return null;

		Ray ray = Camera.main.ScreenPointToRay(vScreenPos);
		GameObject pPicked = null;
		float fNearest = float.MaxValue;
		foreach (Collider pCollider in Object.FindObjectsOfType(typeof(Collider)))
		{
			RaycastHit hit;
			if (pCollider.Raycast(ray, out hit, 100f) && hit.distance < fNearest)
			{
				fNearest = hit.distance;
				pPicked = pCollider.gameObject;
			}
		}
		return pPicked;
	}
}

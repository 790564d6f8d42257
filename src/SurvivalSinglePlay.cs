/// <summary>
/// Public fields for one survival single-play state, with no logic of their own.
/// </summary>
public class SurvivalSinglePlay
{
	public	uint	dwObjectID;
	public  ushort  wNpcTemplateID;
	public	ushort	wLevel;
	public	uint	dwExp;
	public	uint	dwMoney;
	public  ushort  wBattleObjectHp;
	public	ushort	wCurStage;
	
	public SurvivalSinglePlay()
	{
		
	}
}

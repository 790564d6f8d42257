using UnityEngine;

/// <summary>⇒NPC 에 부여된 정보들</summary>
public class BrotherObjectInfo
{
    /// <summary>
    /// Unique key under which BrotherObjectListMgr stores this entry; a later info packet with the
    /// same ID replaces the stored entry.
    /// </summary>
    public uint m_dwObjectID;					    //⇒ NPC ID (유니크 ID)
    public ushort m_wHpMax			        = 100;	//⇒ 최대 HP
    /// <summary>
    /// Start of the current level on the experience scale. The level-up percentage is measured from
    /// here, so it must be read before that percentage is computed.
    /// </summary>
    public ulong m_biLevelExp               = 100;  //⇒ 현재 레벨 경과 치
    /// <summary>
    /// Experience at which the next level starts. When it equals m_biLevelExp, the percentage is
    /// forced to 0 rather than dividing by zero.
    /// </summary>
    public ulong m_biNextLevelExp           = 100;  //⇒ 다음 레벨 경과 치
    public ulong m_biExp                    = 0;    //⇒ 현재 경험치
    public string m_szName;					        //⇒ 이름
    public byte m_bCharType;						//⇒ 캐릭의 종류
    public byte m_bStatus;							//⇒ 상태
    public ushort m_wLevel;							//⇒ 레벨
    public ushort m_wStr;							//⇒ STR
    public ushort m_wDex;							//⇒ DEX
    public ushort m_wInt;							//⇒ INT
    public ushort m_wCon;							//⇒ CON
    public ushort m_wCha;							//⇒ CHA
    public ushort m_wHp;							//⇒ HP
    public uint m_dwMoney;							//⇒ Money
    /// <summary>
    /// Raw server byte for alignment. Only 0, 1 and 2 are mapped to EADT; any other byte is stored
    /// here but leaves EADT unchanged.
    /// </summary>
    private byte m_bAngelDevilType;                  //⇒ 선악 타입 상태
    public ushort m_wHappy;							//⇒ 행복도
    public ushort m_wAnnoy;							//⇒ 권태감
    public ushort m_wAtkPwr;						//⇒ 공격력
    public ushort m_wAngel;							//⇒ 천사포인트
    public ushort m_wDevil;							//⇒ 악마포인트
    private eAngelDevilType m_eADT;                  //⇒ 선악 타입 상태

    public uint m_dwGuildID;						//⇒ 소속 군단 아이디
    public ushort m_wTitleID;						//⇒ 직책 아이디
    public uint m_dwTodayVisitorCount;				//⇒ 금일 방문자수
    public uint m_dwTotalVisitorCount;				//⇒ 전체 방문자수
    public ushort m_wStatus;						//⇒ 상태 값 처리
    public ushort m_wAP;							//⇒ 공격력
    public ushort m_wDP;							//⇒ 방어력
    public ushort m_wBlockingRate;					//⇒ 공격 무시율
    public ushort m_wCriticalRate;					//⇒ 치명타 확률
    public float m_fAttackSpeed;					//⇒ 공격속도
    public string m_szLevelUpPercent;               //⇒ 레벨업 퍼센트 (텍스트 버전)
    public float m_fLevelUpPercent                  = 0.0f;   //⇒ 레벨업 퍼센트 (계산 버전)

    /// <summary>
    /// Both arrays are indexed by equipment slot and always hold 10 entries. SetEquipItem and
    /// SetEquipLookItem ignore slots 10 and above.
    /// </summary>
    public ushort[] m_wEqupRefItemID;               //⇒ 복장 착용중인 아이템 CSV 인덱스, 10개 표준
    public ushort[] m_wLookSocketRefID;             //⇒ 복장 착용중인 아바타 아이템 CSV 인덱스, 10개 표준

    // 포지티브 이펙트
    public PositiveEffectMgr m_PositiveEffectMgr;

    /// <summary>
    /// ⇒ 소환 NPC 에 대한 기본적인 정보
    /// </summary>
    public BrotherObjectInfo()
    {
        m_dwObjectID = 0;
        m_szName = string.Empty;

        // Allocated in the constructor so that packet readers can index the slots without a null
        // check.
        m_wEqupRefItemID = new ushort[10];
        m_wLookSocketRefID = new ushort[10];

        m_dwGuildID = 0;                        //⇒ 소속 군단 아이디
        m_wTitleID = 0;							//⇒ 직책 아이디

        m_dwTodayVisitorCount = 0;				//⇒ 금일 방문자수
        m_dwTotalVisitorCount = 0;				//⇒ 전체 방문자수
    }

    /// <summary>
    /// Setting the same byte again does nothing, so EADT side effects only fire when the value
    /// actually changes.
    /// </summary>
    protected byte AngelDevilType
    {
        get { return m_bAngelDevilType; }

        set
        {
            if (m_bAngelDevilType != value)
            {
                m_bAngelDevilType = value;

                switch (m_bAngelDevilType)
                {
                    case 0:
                        EADT = eAngelDevilType.eADT_None;
                        break;

                    case 1:
                        EADT = eAngelDevilType.eADT_Angel;
                        break;

                    case 2:
                        EADT = eAngelDevilType.eADT_Devil;
                        break;

                }

            }
        }
    }

    /// <summary>
    /// Any change reloads the look of SingleTon.Brother's object and refreshes the brother display.
    /// This happens for whichever info instance is changed, not only the one belonging to that
    /// object.
    /// </summary>
    public eAngelDevilType EADT
    {
        get { return m_eADT; }

        set
        {
            if (m_eADT != value)
            {
                m_eADT = value;

                //자신의 캐릭터의 상태만 처리되도록 한다..
                if (SingleTon.Brother != null && SingleTon.Brother.m_pBrotherObject != null)
                {
                    //외형 바뀐것 처리
                    SingleTon.Brother.m_pBrotherObject.InitEquipItem(EquipItemType.NONE);

                    //천사(악마) 플레그에 따른 초기 얼굴 설정..
                    SingleTon.Brother.m_pBrotherObject.initFaceAnimation();

                    //장비 재장착
                    SingleTon.Brother.m_pBrotherObject.EquipItems(null);
                }

                // Each link in the UI chain is checked for null, so an alignment change before the
                // info UI exists only skips the refresh.
                InfoMain pInfoMain = SingleTon.MyChar.m_pInfoMain;
                if (pInfoMain != null &&
                    pInfoMain.m_pUI != null &&
                    pInfoMain.m_pUI.m_pBrotherDisplay != null)
                {
                    UIBrotherDisplay pBrotherDisplay = SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay;
                    pBrotherDisplay.OnShowScheduleStatus();
                }
                
                
            }
        }
    }
    /// <summary>
    /// Battle Power Setting
    /// </summary>
    public void SetBattlePower()
    {
        // Derived stats are computed from the base stats. Example: STR 10, DEX 20, INT 30, CON 40,
        // CHA 50 gives AP 50, DP (40+20)*6/10 = 36, speed 50, blocking 70 and critical 30. Sums
        // above 65535 wrap in the ushort casts.
        m_wAP = (ushort)(m_wCon + m_wStr);                              //Attack Power
        m_wDP = (ushort)((m_wCon + m_wDex)  * 6 / 10);                  //Defence Power
        m_fAttackSpeed = m_wDex + m_wInt;                               //Attack Speed
        m_wBlockingRate = (ushort)(m_wDex + m_wCha) ;                   //Blocking Rate
        m_wCriticalRate = (ushort)(m_wDex + m_wStr);                    //Critical Rate
 }


    

    /// <summary>
    /// 긍정 표정 여부
    /// </summary>
    public bool IsPositiveEmotion()
    {
        return true;
    }

    public bool IsNormalEmotion()
    {
        return false;
    }

    /// <summary>
    /// Out-of-range slots are dropped silently instead of throwing, so a bad position from the
    /// server cannot break packet parsing.
    /// </summary>
    public void SetEquipItem(byte bPos, ushort wRefItemID)
    {
        if(bPos < 10)
            m_wEqupRefItemID[bPos] = wRefItemID;
    }

    public void SetEquipLookItem(byte bPos, ushort wLookSocketRefID)
    {
        if (bPos < 10)
            m_wLookSocketRefID[bPos] = wLookSocketRefID;
    }    

    /// <summary>
    /// 복장 착용중인 패킷 받기
    /// </summary>
    /// <param name="packet"></param>          
    public void GetEquipInfoPacket(Packet packet)
    {
        int iKeep;

        // Every slot is cleared first, so any slot the packet does not list ends up as 0 (nothing
        // equipped).
        for (iKeep = 0; iKeep < m_wEqupRefItemID.Length; iKeep++)
            SetEquipItem((byte)iKeep, 0);

        for (iKeep = 0; iKeep < m_wLookSocketRefID.Length; iKeep++)
            SetEquipLookItem((byte)iKeep, 0);

        byte bCount = packet.ReadByte();

        for (int iLoop = 0; iLoop < bCount; ++iLoop)
        {
            // Position 255 marks an entry with no item words after it. Any other position is
            // always followed by two words, which are read even when the slot is 10 or above, so
            // the stream stays aligned.
            byte bPos = packet.ReadByte();

            if (bPos != 255)
            {
                //장착중인 아이템
                ushort wRefItemID = packet.ReadWord();
                SetEquipItem(bPos, wRefItemID);

                //염색한 룩속성
                ushort wLookSocketRefID = packet.ReadWord();
                SetEquipLookItem(bPos, wLookSocketRefID);
            }
        }
    }

    /// <summary>
    /// 캐릭터 정보 패킷 받기
    /// </summary>
    /// <param name="packet"></param>
    public void GetInfoPacket(Packet packet)
    {
        // Fields are read strictly in the server's layout order. Adding, removing or reordering a
        // read shifts every later field.
        m_dwObjectID			= packet.ReadDWord();           //⇒ NPC ID (유니크 ID)
        // This byte is read only to advance the stream and is never used.
        byte bTemp              = packet.ReadByte();
        
        m_szName                = packet.ReadString();			//⇒ 이름
        m_bCharType             = packet.ReadByte();            //⇒ 캐릭의 종류
        m_wLevel				= packet.ReadWord();            //⇒ 레벨
        m_wStr					= packet.ReadWord();            //⇒ STR
        m_wDex					= packet.ReadWord();            //⇒ DEX
        m_wInt					= packet.ReadWord();            //⇒ INT
        m_wCon					= packet.ReadWord();            //⇒ CON
        m_wCha					= packet.ReadWord();            //⇒ CHA
        m_wHp					= packet.ReadWord();            //⇒ HP
        m_wHpMax                = packet.ReadWord();            //⇒ 최대 HP
        m_dwMoney				= packet.ReadDWord();           //⇒ Money
        m_biExp                 = packet.ReadLong();            //⇒ 경험치        
        m_wHappy				= packet.ReadWord();            //⇒ 행복도
        m_wAnnoy				= packet.ReadWord();            //⇒ 권태감
        m_wAtkPwr				= packet.ReadWord();            //⇒ 공격력
        m_wAngel				= packet.ReadWord();            //⇒ 천사포인트
        m_wDevil				= packet.ReadWord();            //⇒ 악마포인트
        // This goes through the property, so an alignment change here already triggers the look
        // and UI refresh in the middle of parsing.
        AngelDevilType          = packet.ReadByte();            //⇒ 차일드의 타입
        m_wStatus				= packet.ReadWord();            //⇒ 상태 값
        // Called before the server's combat values are read. The next four reads overwrite AP, DP,
        // blocking and critical, so only attack speed keeps the value computed locally.
        SetBattlePower();
        m_wAP                   = packet.ReadWord();            //⇒ 공격력
        m_wDP                   = packet.ReadWord();            //⇒ 방어력
        m_wBlockingRate         = packet.ReadWord();            //⇒ 공격 무시율
        m_wCriticalRate         = packet.ReadWord();            //⇒ 치명타 확률
        m_biLevelExp            = packet.ReadLong();            //⇒ 현재 레벨 경과 치
        m_biNextLevelExp        = packet.ReadLong();            //⇒ 다음 레벨 경과 치

        m_dwGuildID				= packet.ReadDWord();			//⇒ 소속 군단 아이디
        m_wTitleID				= packet.ReadWord();			//⇒ 직책 아이디

        m_dwTodayVisitorCount	= packet.ReadDWord();			//⇒ 금일 방문자수
        m_dwTotalVisitorCount	= packet.ReadDWord();			//⇒ 전체 방문자수

        // 레벨업 퍼센트 등등 계산
        int iMinusExp = (int)(m_biExp - m_biLevelExp);
        //경험치가 감소하는 경우도 있다. exp초기화에 퀘스트 창 닫기..
        if (iMinusExp < 0)
        {
            iMinusExp = 0;
        }

        // Example: level start 100, next 300 and exp 150 give 50/200, which is stored as 0.25 and
        // "25%". The value is truncated, not rounded, and capped at 100.
        int iLevelUpExp = (int)(m_biNextLevelExp - m_biLevelExp);

        if (iLevelUpExp == 0)
        {
            m_szLevelUpPercent = (0) + "%";
            m_fLevelUpPercent = 0;
        }
        else
        {
            int iNowExp = (int)(float)((100.0f * (float)iMinusExp) / (float)iLevelUpExp);
            if (iNowExp > 100)
            {
                iNowExp = 100;
            }
            m_fLevelUpPercent = (float) iNowExp / (float)100;
            m_szLevelUpPercent = (iNowExp) + "%";
        }
        // This matters when next is below start: iLevelUpExp is then negative and the result would
        // be below 0.
        CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);

        // 현재 HP가 MaxHP보다 크지 않도록 한다.
        if (m_wHpMax < m_wHp)
        {
            m_wHp = m_wHpMax;
        }

        // A sitting status from the server is always replaced by standing, so the character is
        // created standing.
        if (m_wStatus == (int)CRSPlayState.eIS_Sit)
        {
            // 가끔 서버에서 앉기 상태가 되서 받아지면 다시 풀어달라고 함.
            // 현재는 풀어줌. 하튼 풀어주지 않으면... 로딩화면을 지나가면 서 있는 캐릭터create 만들어서.. 좀 인식할아보임.. (..SetWorld2된 후에야 일어나보임..)
            // ★[버그처리] 유니티에서는 C# 과 달리 기본 앉은 상태로 만들어지므로, 처음 부터 서있는 형태를 만들어야, 이후 움직임에 안정적이다.
	        m_wStatus           = (int) CRSPlayState.eIS_Stand;
        }
    }

    /// <summary>
    /// 캐릭터 정보 패킷 받기 ( 현재 사용 안함, SHORT 버전으로 보내던 것을 CMainInfo(자신 캐릭터 정보)면 일반버전으로 always_normal version 으로 변경함. )
    /// </summary>
    /// <param name="packet"></param>
    public void GetShortInfoPacket(Packet packet)
    {
        m_dwObjectID = packet.ReadDWord();              //⇒ NPC ID (유니크 ID)
        // The byte is discarded to keep the following fields aligned with the server layout.
        byte bTemp = packet.ReadByte();

        m_szName = packet.ReadString();			        //⇒ 이름
        m_bCharType = packet.ReadByte();                //⇒ 캐릭의 종류
        m_wLevel = packet.ReadWord();			        //⇒ 레벨
        
        m_wHp = packet.ReadWord();			            //⇒ HP
        m_wHpMax = packet.ReadWord();                   //⇒ 최대 HP        
        m_wStatus = packet.ReadWord();			        //⇒ 상태 값
        m_wAP = packet.ReadWord();                      //⇒ 공격력
        m_wDP = packet.ReadWord();                      //⇒ 방어력
        m_wBlockingRate = packet.ReadWord();            //⇒ 공격 무시율
        m_wCriticalRate = packet.ReadWord();            //⇒ 치명타 확률

        m_dwGuildID = packet.ReadDWord();				//⇒ 소속 군단 아이디
        m_wTitleID = packet.ReadWord();					//⇒ 직책 아이디

        m_dwTodayVisitorCount = packet.ReadDWord();		//⇒ 금일 방문자수
        m_dwTotalVisitorCount = packet.ReadDWord();		//⇒ 전체 방문자수

        // 현재 HP가 MaxHP보다 크지 않도록 한다.
        if (m_wHpMax < m_wHp)
        {
            m_wHp = m_wHpMax;
        }

        if (m_wStatus == (int)CRSPlayState.eIS_Sit)
        {
            // 가끔 서버에서 앉기 상태가 되서 받아지면 다시 풀어달라고 함.
            // 현재는 풀어줌. 하튼 풀어주지 않으면... 로딩화면을 지나가면 서 있는 캐릭터create 만들어서.. 좀 인식할아보임.. (..SetWorld2된 후에야 일어나보임..)
            // ★[버그처리] 유니티에서는 C# 과 달리 기본 앉은 상태로 만들어지므로, 처음 부터 서있는 형태를 만들어야, 이후 움직임에 안정적이다.
            m_wStatus = (int)CRSPlayState.eIS_Stand;
        }

        // 레벨업 퍼센트 등등 계산
        CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);
    }

    /// <summary>
    /// 캐릭터 정보 패킷 받기 for 브라더 편백 갱신
    /// </summary>
    /// <param name="packet"></param>
    public void GetPowerInfoPacket(Packet packet)
    {
        m_wLevel = packet.ReadWord();			        //⇒ 레벨
        m_wStr = packet.ReadWord();                     //⇒ STR
        m_wDex = packet.ReadWord();			            //⇒ DEX
        m_wInt = packet.ReadWord();			            //⇒ INT
        m_wCon = packet.ReadWord();			            //⇒ CON
        m_wCha = packet.ReadWord();			            //⇒ CHA
        m_wHp = packet.ReadWord();			            //⇒ HP
        m_wHpMax = packet.ReadWord();			        //⇒ 최대 HP     
        m_dwMoney = packet.ReadDWord();                 //⇒ Money
        m_biExp = packet.ReadLong();                    //⇒ 경험치  
        // As in GetInfoPacket, the server values read next replace everything except attack speed.
        SetBattlePower();
        m_wAP = packet.ReadWord();                      //⇒ 공격력
        m_wDP = packet.ReadWord();                      //⇒ 방어력
        m_wBlockingRate = packet.ReadWord();            //⇒ 공격 무시율
        m_wCriticalRate = packet.ReadWord();            //⇒ 치명타 확률
        m_biLevelExp = packet.ReadLong();   //⇒ 현재 레벨 경과 치
        m_biNextLevelExp = packet.ReadLong();   //⇒ 다음 레벨 경과 치

        // 레벨업 퍼센트 등등 계산
        int iMinusExp = (int)(m_biExp - m_biLevelExp);
        //경험치가 감소하는 경우도 있다. exp초기화에 퀘스트 창 닫기..
        if (iMinusExp < 0)
        {
            iMinusExp = 0;
        }

        int iLevelUpExp = (int)(m_biNextLevelExp - m_biLevelExp);

        if (iLevelUpExp == 0)
        {
            m_szLevelUpPercent = (0) + "%";
            m_fLevelUpPercent = 0;
        }
        else
        {
            int iNowExp = (int)(float)((100.0f * (float)iMinusExp) / (float)iLevelUpExp);
            if (iNowExp > 100)
            {
                iNowExp = 100;
            }
            m_fLevelUpPercent = (float)iNowExp / (float)100;
            m_szLevelUpPercent = (iNowExp) + "%";
        }
        CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);

        // 현재 HP가 MaxHP보다 크지 않도록 한다.
        if (m_wHpMax < m_wHp)
        {
            m_wHp = m_wHpMax;
        }
    }

    /// <summary>
    /// 캐릭터 정보 패킷 받기 for 브라더 편백 갱신 SHORT 버전
    /// </summary>
    /// <param name="packet"></param>
    public void GetShortPowerInfoPacket(Packet packet)
    {
        // This short form carries no base stats or experience, so SetBattlePower and the
        // percentage are left untouched.
        m_wLevel = packet.ReadWord();			        //⇒ 레벨
        m_wHp = packet.ReadWord();			            //⇒ HP
        m_wHpMax = packet.ReadWord();			        //⇒ 최대 HP     
        m_wStatus = packet.ReadWord();			        //⇒ 상태 값
        m_wAP = packet.ReadWord();                      //⇒ 공격력
        m_wDP = packet.ReadWord();                      //⇒ 방어력
        m_wBlockingRate = packet.ReadWord();            //⇒ 공격 무시율
        m_wCriticalRate = packet.ReadWord();            //⇒ 치명타 확률        

        // 현재 HP가 MaxHP보다 크지 않도록 한다.
        if (m_wHpMax < m_wHp)
        {
            m_wHp = m_wHpMax;
        }
    }

    /// <summary>
    /// 캐릭터 현재상태 정보 패킷 받기 (상태 갱신)
    /// </summary>
    /// <param name="packet"></param>
    public void GetStatusInfoPacket(Packet packet)
    {
        m_wHappy				= packet.ReadWord();	//⇒ 행복도
        m_wAnnoy				= packet.ReadWord();    //⇒ 권태감
        m_wAtkPwr				= packet.ReadWord();    //⇒ 공격력
        m_wAngel				= packet.ReadWord();    //⇒ 천사포인트
        m_wDevil				= packet.ReadWord();    //⇒ 악마포인트
        // Assigned through the property, so a changed alignment re-dresses the brother object and
        // refreshes the display.
        AngelDevilType          = packet.ReadByte();    //⇒ 선악 타입 상태
        m_wStatus				= packet.ReadWord();    //⇒ 상태 값
    }

    /// <summary>
    /// 경험치 상세 정보의 정보 갱신 처리
    /// </summary>
    /// <param name="biExp"></param>
    public void OnSetPercentString(ulong biExp)
    {   
        // Recomputes the percentage against the level bounds already stored, so it relies on an
        // earlier info or power packet having set them.
        m_biExp = biExp;

        int iMinusExp = (int)(m_biExp - m_biLevelExp);
        //경험치가 감소하는 경우도 있다. exp초기화에 퀘스트 창 닫기..
        if (iMinusExp < 0)
        {
            iMinusExp = 0;
        }

        int iLevelUpExp = (int)(m_biNextLevelExp - m_biLevelExp);

        if (iLevelUpExp == 0)
        {
            m_szLevelUpPercent = (0) + "%";
            m_fLevelUpPercent = 0;
        }
        else
        {
            int iNowExp = (int)(float)((100.0f * (float)iMinusExp) / (float)iLevelUpExp);
            if (iNowExp > 100)
            {
                iNowExp = 100;
            }

            m_fLevelUpPercent   = (float)iNowExp / (float)100;
            m_szLevelUpPercent = (iNowExp) + "%";
        }
        // 퀘스트 버그 방어.
        CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);
    }

    // 퀘스트 버그 방어.
    protected void CorrectExpMinusValue(ref float fPercent, ref string szPercent)
    {
        //경험치가 0 미만일 경우, UI/Info/Progress_Horizontal의 Change() 함수에서 ArgumentOutOfRangeException을 발생시킨다.
        //(GetProgressWidth가 음수가 나올 수 있기 때문.)
        //버그를 방어하기 위해 100% 값으로 바꿔준다
        if (fPercent < 0)
        {
            fPercent = 1.0f;
            szPercent = "100%";
        }
    }
}

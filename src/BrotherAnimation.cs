/*
 * Wraps an RSAnimationMgr for one BrotherObject and turns animation requests into calls on that
 * manager, plus a face expression, a sound effect and a weapon equip or show state on the
 * character. Attack, hit, stand and per-frame update calls pass straight through to the manager.
 * Every OnEmotion overload ends in the short overload, which starts the manager's emotion first
 * and then, in a fixed order, runs the weapon, face and sound side effects. IsStand and IsDead
 * only read the manager's current animation ID. The constructor must run first, since it creates
 * the manager and starts its animations.
 */
using UnityEngine;

// 오빠의 애니메이션 정보
public class BrotherAnimation
{
	// Animation 관리자
	public RSAnimationMgr				m_AnimationMgr = null;
	/// <summary>
	/// Held for the weapon currently assigned to this character; it starts as null in the
	/// constructor and changes only through SetWeaponItemTemplate.
	/// </summary>
	public ItemTemplate					m_pWeaponItemTemplate = null;
	/// <summary>
	/// May be null; every use of it in this class checks for null first, so face changes, chat
	/// lines and weapon changes are skipped silently when no owner was given.
	/// </summary>
	private BrotherObject				m_pBrotherObject = null;
	
	// 생성자
	public BrotherAnimation(GameObject pGameObject, BrotherObject pBrotherObject)
	{
		m_pBrotherObject = pBrotherObject;
		// The manager is built here with the second argument fixed at 0, and its animations are
		// started only at the end of the constructor, after the owner reference below is in place.
		m_AnimationMgr = new RSAnimationMgr(pGameObject, 0);
        // The owner is handed to the manager before the start-up call further down, so that call
        // already sees it; with a null owner the manager's own reference is left untouched.
        if (m_pBrotherObject != null)
        {
            m_AnimationMgr.m_pBrotherObject = m_pBrotherObject;
        }

		// 무기 정보 초기화
		m_pWeaponItemTemplate = null;
		
		// 애니메이션 생성
		m_AnimationMgr.OnAwakeAnimation();
	}

	/// <summary>
	/// Replaces the stored template reference and does nothing else; no animation is changed by
	/// this call.
	/// </summary>
	public void SetWeaponItemTemplate(ItemTemplate pWeaponItemTemplate)
	{
		m_pWeaponItemTemplate = pWeaponItemTemplate;
	}

    /// <summary>
    /// Forwards the frame's elapsed time to the manager and returns the manager's answer unchanged.
    /// </summary>
    public bool OnUpdateAnimation(float fDeltaTime)
    {
        return m_AnimationMgr.OnCheckUpdateEnabled(fDeltaTime);
    }
    /// <summary>
    /// The attack type byte is passed to the manager as is, with no range check here.
    /// </summary>
    public void OnAttack(byte bAttackType)
    {
        m_AnimationMgr.OnAttack(bAttackType);
    }
    /// <summary>
    /// A hit is sent to the manager's OnAttacked, so the type byte names the kind of hit taken.
    /// </summary>
    public void OnHitted(byte bHitType)
    {
        m_AnimationMgr.OnAttacked(bHitType);
    }
    /// <summary>
    /// Passes the stand type to the manager, which picks the stand animation.
    /// </summary>
    public void OnStand(byte bStandType)
    {
        m_AnimationMgr.OnStand(bStandType);
    }
    
    /// <summary>
    /// Returns true only when an animation is playing and its ID is one of two: the battle
    /// avoid-stand or the character-view general idle.
    /// </summary>
    public bool IsStand()
    {
        // Before any animation has been set, the character counts as not standing rather than
        // throwing.
        if (m_AnimationMgr.m_pCurAnimation == null)
        {
            return false;
        }

        // The enum values are cast to ushort so they compare directly with the animation's m_wID.
        if (m_AnimationMgr.m_pCurAnimation.m_wID == (ushort)RSAnimationMgr.eRGA_BATTLE.eRBA_AVOID_STAND ||
            m_AnimationMgr.m_pCurAnimation.m_wID == (ushort)RSAnimationMgr.eRGA_CHARACTERVIEW.eRCA_GENERAL_IDLE)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true only when the current animation is one of the two death animations, with or
    /// without a weapon; a null current animation gives false.
    /// </summary>
    public bool IsDead()
    {
        if (m_AnimationMgr.m_pCurAnimation == null)
        {
            return false;
        }

        // A death animation that has finished but is still the current one still counts as dead
        // here, since only the ID is tested.
        if (m_AnimationMgr.m_pCurAnimation.m_wID == (ushort)RSAnimationMgr.eRGA_BATTLE.eRBA_STAND_DIE ||
            m_AnimationMgr.m_pCurAnimation.m_wID == (ushort)RSAnimationMgr.eRGA_BATTLE.eRBA_STAND_WITHOUT_WEAPON_DIE)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// The raw ID drives the manager, while the enum form of the same ID selects the weapon, face
    /// and sound effects.
    /// </summary>
    public bool OnEmotion(short wAmimationID)
    {
        // Starts as general idle, so the side effects fall back to the idle mapping if the cast is
        // not taken.
        eSisterAnimationKind eAnime = eSisterAnimationKind.eSAK_GENERAL_IDLE;

        try {
            // An ID with no named enum member still converts; it then matches no named case, so
            // the face takes the default and no sound plays.
            eAnime = (eSisterAnimationKind)wAmimationID;
        }
        catch (System.Exception)
        {
            eAnime = eSisterAnimationKind.eSAK_GENERAL_IDLE;
        }

        // The manager gets the original short, not the enum, so its result does not depend on the
        // conversion above.
        bool bResult = m_AnimationMgr.OnEmotion(wAmimationID);

		// The three side effects run whether or not the manager reported success. Weapon state is
		// set first, then the face, then the sound.
		OnEmotionWeaponVisible(eAnime);
        OnEmotionFaceAni(eAnime);
        OnEmotionSound(eAnime);

		// Only the manager's result is returned; the side effects have no effect on it.
		return bResult;
	}
	
    /// <summary>
    /// The name is turned into an animation kind by the manager's GetEmotion and then goes through
    /// the enum overload, which casts it to short. All three overloads end in the same place.
    /// </summary>
    public bool OnEmotion(string szAnimation)
    {
        // Whatever kind GetEmotion returns for an unknown name is played like any other kind; no
        // check is made here.
        eSisterAnimationKind eAnime = m_AnimationMgr.GetEmotion(szAnimation);
        return OnEmotion(eAnime);
	}

    /// <summary>
    /// Casts the kind to short so that all emotion paths share one body; for example, a kind of 13
    /// reaches the short overload as 13.
    /// </summary>
    public bool OnEmotion(eSisterAnimationKind eAnimeKind)
    {
        bool bResult = OnEmotion((short)eAnimeKind);
        
        return bResult;
	}
	
	/// <summary>
	/// Picks one face code for each animation kind and applies it to the owner, and does nothing if
	/// there is no owner. Kinds with no case of their own, such as vertigo or browbeat, fall to the
	/// default face.
	/// </summary>
	private void OnEmotionFaceAni(eSisterAnimationKind eAnimeKind)
    {
        BrotherObject pSisterObject = null;
        pSisterObject = m_pBrotherObject;
        // The local is another name for the owner field; checking it once here covers every branch
        // of the switch.
        if (pSisterObject != null)
        {
            switch (eAnimeKind)
            {
                // All attack kinds, from weak no-weapon up to the special move, share the same
                // face code, CFa6.
                case eSisterAnimationKind.eSAK_BATTLE_NO_WEAPON_WEAK:				// 0	{{ 무기 없음 약한 공격 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_NO_WEAPON_STRONG:				// 1	{{ 무기 없음 강한 공격 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_WEAPON_WEAK:					// 2	{{ 무기 사용 약한 공격 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;	
                case eSisterAnimationKind.eSAK_BATTLE_WEAPON_STRONG:				// 3	{{ 무기 사용 강한 공격 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;                
                case eSisterAnimationKind.eSAK_BATTLE_LEG_WEAK:					// 4    {{ 다리 공격 약한 공격 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;                
                case eSisterAnimationKind.eSAK_BATTLE_LEG_STRONG:					// 5	{{ 다리 공격 강한 공격 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_SPECIAL:						// 6	{{ 초필살기 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;				
                // Both light hits, the strong hit and the zero-life state share face CFa8.
                case eSisterAnimationKind.eSAK_BATTLE_HITTED_WEAK_00:				// 7	{{ 약하게 맞음-A }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa8);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_HITTED_WEAK_01:				// 8	{{ 약하게 맞음-B }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa8);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_HITTED_STORONG:				// 9    {{ 강하게 맞음 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa8);
                    break;
                // Guard and avoid each get their own face, CFa7 and CFa9, which differs from both
                // the attack and the hit faces.
                case eSisterAnimationKind.eSAK_BATTLE_GUARD:						// 10   {{ 가드 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa7);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_AVOID:						// 11   {{ 회피 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_IDLE:						// 13   {{ 대기 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_0:				// 17	{{ 체력 0% }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa8);
                    break;	

                //	감정 모션
                case eSisterAnimationKind.eSAK_EMOTION_LOUD_LAUGHT:					// 34	{{ 폭소 }}
                    // Emotion kinds each map to one face; several share a code, for example laugh,
                    // level-up, welcome, bye-bye and here-I-am all use CFa2.
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_LINK_ARMS:					// 35	{{ 겸연짝은 포즈 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa7);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_SIGHED_DEEPLY:				// 36	{{ 심호흡 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_FALL_DOWN:					// 37	{{ 쓰러지다 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_ANGRY:						// 38	{{ 화냄 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_SULK:						// 39	{{ 삐진 포즈 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa5);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_VICTORY_V:					// 41	{{ 브이 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_ELDER_LEVELUP:				// 42	{{ 어른 모드 레벨업 보상 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_WELCOME:					// {{ 환영모션 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_BYEBYE:						// {{ 안녕모션 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_HEREIAM:					// {{ 여기있어모션 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_SHY:						// {{ 부끄럼모션 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_00:						// {{ 터치부인 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                // The angel and devil forms of the touch and skinship refusals alternate faces:
                // each angel kind uses CFa3 and each devil kind uses CFa6.
                case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_00:				// 50	{{ 터치부인 천사 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_00:				// 51	{{ 터치부인 악마 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_01:				// 52	{{ 터치부인 천사(어른모드) }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_01:				// 53	{{ 터치부인 악마(어른모드) }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_02:				// 55	{{ 스킨쉽부인 천사 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_02:				// 56	{{ 스킨쉽부인 악마 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_03:				// 57	{{ 스킨쉽부인 천사 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa3);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_03:				// 58	{{ 스킨쉽부인 악마 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa6);
                    break;
                // Head touch is the only kind here that uses CFb0.
                case eSisterAnimationKind.eSAK_EMOTION_TOUCH_HEAD:					// 59	{{ 머리 터치 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFb0);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_TICKLE_TYPE_00:				// 61	{{ 간지럼타입-A }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break; 
                case eSisterAnimationKind.eSAK_EMOTION_TICKLE_TYPE_01:				// 62	{{ 간지럼타입-B }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_SISTER_LEVELUP:				// 66	{{ 여동생 모드 레벨업 보상 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                case eSisterAnimationKind.eSAK_EMOTION_THANKYOU:					// 68	{{ 감사 표현 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa2);
                    break;
                // All eight angel-devil dance and performance kinds share face CFa9.
                case eSisterAnimationKind.eSAK_ANGELDEVIL_HEART:					//130	{{ 하트 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_BIRTHDAY:				//131	{{ 생일축하계임 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_WINK:					//132	{{ 윙크댄싱 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_TADPOLE:					//133	{{ 올챙이 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_ORANGECARAMEL:			//134	{{ 오렌지캬라멜 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_GUITAR:					//135	{{ 개구리 기타 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_KARA_JUMPING:			//136	{{ 짱구춤 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                case eSisterAnimationKind.eSAK_ANGELDEVIL_KARA_MISTER:				//137	{{ 미스터 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa9);
                    break;
                // Walk and general idle both use CFa1, the same face the default branch gives.
                case eSisterAnimationKind.eSAK_GENERAL_WALK:						// {{ 모험~방랑중~ }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa1);
                    break;
                case eSisterAnimationKind.eSAK_GENERAL_IDLE:						// {{ 무기 장착 상태 IDLE }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa1);
                    break; 
                // The two random idles differ: the first uses CFb1, the second CFa5.
                case eSisterAnimationKind.eSAK_GENERAL_IDLE_RANDOM_00:				// {{ 두리번거리며 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFb1);
                    break;
                case eSisterAnimationKind.eSAK_GENERAL_IDLE_RANDOM_01:				// {{ 횡설수설하며 }}
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa5);
                    break; 
                // Any kind not named above, including IDs with no enum member, gets CFa1, so the
                // face is always set once there is an owner.
                default:
                    pSisterObject.OnFaceAnimation(BrotherObject.eFaceCode.CFa1);
                    break;
            }
        }
    }

	/// <summary>
	/// Plays the sound effect tied to an emotion kind through the global sound manager. The sound
	/// does not depend on an owner, except for the angel touch-refusal, which also adds a chat
	/// line. Kinds not listed play nothing, since there is no default branch.
	/// </summary>
	private void OnEmotionSound(eSisterAnimationKind eAnimeKind)
    {
        // The switch only routes to the sound manager; the numeric sound IDs are passed through as
        // given.
        switch (eAnimeKind)
        {
            // Battle kinds, from attacks through the life-percent states, are listed so they match
            // a case that plays no sound.
            case eSisterAnimationKind.eSAK_BATTLE_NO_WEAPON_WEAK:				// 0	{{ 무기 없음 약한 공격 }}
            case eSisterAnimationKind.eSAK_BATTLE_NO_WEAPON_STRONG:				// 1	{{ 무기 없음 강한 공격 }}
            case eSisterAnimationKind.eSAK_BATTLE_WEAPON_WEAK:					// 2	{{ 무기 사용 약한 공격 }}
            case eSisterAnimationKind.eSAK_BATTLE_WEAPON_STRONG:				// 3	{{ 무기 사용 강한 공격 }}
            case eSisterAnimationKind.eSAK_BATTLE_LEG_WEAK:					// 4    {{ 다리 공격 약한 공격 }}
            case eSisterAnimationKind.eSAK_BATTLE_LEG_STRONG:					// 5	{{ 다리 공격 강한 공격 }}
            case eSisterAnimationKind.eSAK_BATTLE_SPECIAL:						// 6	{{ 초필살기 }}
            case eSisterAnimationKind.eSAK_BATTLE_HITTED_WEAK_00:				// 7	{{ 약하게 맞음-A }}
            case eSisterAnimationKind.eSAK_BATTLE_HITTED_WEAK_01:				// 8	{{ 약하게 맞음-B }}
            case eSisterAnimationKind.eSAK_BATTLE_HITTED_STORONG:				// 9    {{ 강하게 맞음 }}
            case eSisterAnimationKind.eSAK_BATTLE_GUARD:						// 10   {{ 가드 }}
            case eSisterAnimationKind.eSAK_BATTLE_AVOID:						// 11   {{ 회피 }}
            case eSisterAnimationKind.eSAK_BATTLE_IDLE:						// 13   {{ 대기 }}
            case eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_0:				// 17	{{ 체력 0% }}
            case eSisterAnimationKind.eSAK_BATTLE_SKILL:						// 23   {{ 필살기 }}
            case eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_50:				// 25   {{ 체력 50% }}
            case eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_20:				// 26   {{ 체력 20% }}
            case eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_10:				// 27   {{ 체력 10% }}
                // This empty break is the path that keeps battle animations silent here.
                break;

            //	감정 모션, 사운드 
            case eSisterAnimationKind.eSAK_EMOTION_VERTIGO:					// 33	{{ 정신이 없어서 휘청거림 }}
                // From vertigo onward, each listed emotion kind plays exactly one sound ID; for
                // example, laugh passes 5002 and angry passes 5006.
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5001);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_LOUD_LAUGHT:					// 34	{{ 폭소 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5002);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_LINK_ARMS:					// 35	{{ 겸연짝은 포즈 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5003);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_SIGHED_DEEPLY:				// 36	{{ 심호흡 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5004);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_FALL_DOWN:					// 37	{{ 쓰러지다 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5005);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_ANGRY:						// 38	{{ 화냄 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5006);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_SULK:						// 39	{{ 삐진 포즈 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5007);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_BROWBEAT:					// 40	{{ 협박 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5008);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_VICTORY_V:					// 41	{{ 브이 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5009);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_ELDER_LEVELUP:				// 42	{{ 어른 모드 레벨업 보상 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5010);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_BEGGED:						// 43	{{ 부탁 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5011);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_APOLOGIZED:					// {{ 사과 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5012);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_WELCOME:					// {{ 환영모션 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5013);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_BYEBYE:						// {{ 안녕모션 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5014);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_HEREIAM:					// {{ 여기있어모션 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5015);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_CRYING:						// {{ 울음모션 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5016);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_SHY:						// {{ 부끄럼모션 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5017);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NOD:						// {{ 끄덕임모션 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5018);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_SLAP_ELDER_FACE:			// {{ 어른 얼굴 때리기 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5019);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_00:						// {{ 터치부인 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5020);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_00:				// 50	{{ 터치부인 천사 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5021);
                // The angel touch-refusal is the only kind that also makes the owner speak. Its
                // sound plays even when there is no owner, but the chat line needs one.
                if (this.m_pBrotherObject != null)
                {
                    // The text is looked up by the owner's BrotherType together with the NO talk
                    // type, so each brother type can get its own line.
                    this.m_pBrotherObject.OnSelfChatting(GlobalData.g_SisterEmotionTalkTemplate.GetString(this.m_pBrotherObject.BrotherType, SisterEmotionTalkTemplate.eEmotionTalkType.NO));
                }
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_00:				// 51	{{ 터치부인 악마 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5022);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_01:				// 52	{{ 터치부인 천사(어른모드) }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5023);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_01:				// 53	{{ 터치부인 악마(어른모드) }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5024);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_02:				// 55	{{ 스킨쉽부인 천사 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5025);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_02:				// 56	{{ 스킨쉽부인 악마 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5026);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_03:				// 57	{{ 스킨쉽부인 천사 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5027);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_03:				// 58	{{ 스킨쉽부인 악마 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5028);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_TOUCH_HEAD:					// 59	{{ 머리 터치 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5029);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_TICKLE_TYPE_00:				// 61	{{ 간지럼타입-A }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5030);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_TICKLE_TYPE_01:				// 62	{{ 간지럼타입-B }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5031);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_SISTER_LEVELUP:				// 66	{{ 여동생 모드 레벨업 보상 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5032);
                break;

            // Thank-you and the two undefined emotion kinds each still pass their own sound ID.
            case eSisterAnimationKind.eSAK_EMOTION_THANKYOU:					// 68	{{ 감사 표현 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5034);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_UNDEFINE_00:					// 69	{{ 미정 00 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5035);
                break;
            case eSisterAnimationKind.eSAK_EMOTION_UNDEFINE_01:					// 70	{{ 미정 01 }}
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(5036);
                break;

            // Angel-devil dances and general movement kinds are listed so they end at a break with
            // no sound.
            case eSisterAnimationKind.eSAK_ANGELDEVIL_HEART:					//130	{{ 하트 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_BIRTHDAY:				//131	{{ 생일축하계임 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_WINK:					//132	{{ 윙크댄싱 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_TADPOLE:					//133	{{ 올챙이 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_ORANGECARAMEL:			//134	{{ 오렌지캬라멜 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_GUITAR:					//135	{{ 개구리 기타 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_KARA_JUMPING:			//136	{{ 짱구춤 }}
            case eSisterAnimationKind.eSAK_ANGELDEVIL_KARA_MISTER:				//137	{{ 미스터 }}
            case eSisterAnimationKind.eSAK_GENERAL_WALK:						// {{ 모험~방랑중~ }}
            case eSisterAnimationKind.eSAK_GENERAL_IDLE:						// {{ 무기 장착 상태 IDLE }}
            case eSisterAnimationKind.eSAK_GENERAL_IDLE_RANDOM_00:				// {{ 두리번거리며 }}
            case eSisterAnimationKind.eSAK_GENERAL_IDLE_RANDOM_01:				// {{ 횡설수설하며 }}
            case eSisterAnimationKind.eSAK_GENERAL_SWING_WEAPON:				// {{ 무기휘두르기 }}
                // Ends the silent group; any kind absent from the whole switch is silent in the
                // same way.
                break;
        }
    }

    /// <summary>
    /// Sets weapon equip or visibility for the emotion outside battle view, and changes nothing
    /// while in battle view. Idle kinds put the weapon on or in hand, and every other kind takes it
    /// off or hides it. Class-change mode uses show and hide instead of equip and unequip.
    /// </summary>
    private void OnEmotionWeaponVisible(eSisterAnimationKind eAnimeKind)
    {
        // In battle view this method returns at once, leaving weapon state to whatever battle code
        // set it.
        if (!SingleTon.MyChar.BattleView)
        {
            switch (eAnimeKind)
            {
                // Only battle idle and general idle put the weapon back; every other kind goes to
                // the default branch.
                case (eSisterAnimationKind.eSAK_BATTLE_IDLE):						//13	{{ 대기 }}
                case (eSisterAnimationKind.eSAK_GENERAL_IDLE):						// {{ 무기 장착 상태 IDLE }}
                    {
                        // With UI mode 0 an idle kind changes nothing, so the weapon stays as it
                        // was. The default branch has no such check.
                        if (SingleTon.MyChar.UIModeWithScene != 0)
                        {
                            if (m_pBrotherObject != null)
                            {
                                // In any non-zero UI mode other than class change, the weapon is
                                // equipped. In class change it is shown in hand instead, so for
                                // example an idle during class change calls OnVisibleWeapon.
                                if (SingleTon.MyChar.UIModeWithScene != (int)GameMenu.eUIMODE.eUIMODE_CLASSCHANGE)
                                {
                                    //	마을 처럼 보이도록 무기 착용 상태 
                                    m_pBrotherObject.OnEquipWeapon();
                                }
                                else
                                {
                                    //	무기 손에 쥐기 상태
                                    m_pBrotherObject.OnVisibleWeapon();
                                }
                            }
                        }
                    }
                    break;
                // Non-idle kinds always clear the weapon when there is an owner, whatever the UI
                // mode, including 0.
                default:
                    {
                        if (m_pBrotherObject != null)
                        {
                            // Uses the same class-change test as the idle branch: outside class
                            // change the weapon is unequipped, and during class change it is only
                            // hidden.
                            if (SingleTon.MyChar.UIModeWithScene != (int)GameMenu.eUIMODE.eUIMODE_CLASSCHANGE)
                            {
                                //	무기 착용 해제 상태 
                                m_pBrotherObject.OnUnEquipWeapon();
                            }
                            else
                            {
                                //	무기 숨기기 상태
                                m_pBrotherObject.OnUnVisibelWeapon();
                            }
                        }
                    }
                    break;
            }
        }		
    }
};

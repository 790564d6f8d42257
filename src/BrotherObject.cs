/*
 * Drives one character model in the scene. It holds base and derived battle stats, maps named
 * child transforms into numbered attachment slots, swaps weapon and skinned clothing meshes onto
 * those slots, and plays face, body, sound and effect animations. Setup order matters:
 * OnSetupEquipItem builds the slots, sets the angel or devil type, puts on default gear and then
 * real gear, and Start creates the sound and effect managers the update loops use. Update handles
 * touch reactions and drag rotation outside battle. LateUpdate runs a battle loop (attack timing
 * against an ElderObject attacker) or a general loop (idle emotions, knock-down reactions, chat
 * bubbles, walking). While an event outfit flag is non-zero, ordinary equip and unequip calls
 * return without effect.
 */
using UnityEngine;
using System;
using System.Collections;

//-------------------------------------------------------------------------------
public partial class BrotherObject : MonoBehaviour
{
    /// <summary>
    /// Keys for face animations: initFaceAnimation registers each value, cast to ushort, with the
    /// face manager and OnFaceAnimation plays one by value, so the declaration order fixes IDs 0
    /// through 14 for the fifteen entries.
    /// </summary>
    public enum eFaceCode
    {
        CFa1 = 0,
        CFa2,
        CFa3,
        CFa4,
        CFa5,
        CFa6,
        CFa7,
        CFa8,
        CFa9,
        CFb0,
        CFb1,
        CFb2,
        CFb3,
        CFb4,
        CFb5,
    }

    /// <summary>
    /// Seconds a character that is not the player's own must stand idle in the general loop before
    /// OnHi fires; m_fCheckTime counts up toward it and m_flagHi limits the greeting to once.
    /// </summary>
    private float m_fCheckAITime = 4.0f;

    /// <summary>
    /// Weak references keep this component from holding the GameObject or the shared Brother alive.
    /// The properties below read them without a null check on the WeakReference itself, so each
    /// setter must run before its getter (Start sets the first two; SetAttacker sets the attacker).
    /// </summary>
    private System.WeakReference m_pGameObject;
    private System.WeakReference m_pBrother;

    /// <summary>
    /// Attachment slots filled by SetUpDummy from named children: 1 Dummy_R, 2 Hair, 3 Head or
    /// basis_F, 4 Body, 5 BackPack, 6 BodyIn, 7 Dummy_L. Equip code indexes this array with
    /// EquipPos values and item m_bPos bytes, so those numbers are treated as the same slot
    /// numbers. OnSetupEquipItem allocates 12 entries.
    /// </summary>
    public GameObject[] m_DummyObject;
    /// <summary>
    /// Accumulator for the parameterless OnSelfChatting: a bubble is made only once it reaches 0.1
    /// seconds, after which it is reset to zero.
    /// </summary>
    public float m_fLobbyRoomChatTime;
    /// <summary>
    /// Per-slot data passed by ref to SMRendererToGameObjectCopier.BoneReSorting whenever a skinned
    /// mesh is swapped; indexed by EquipPos like m_DummyObject and sized 12 in OnSetupEquipItem.
    /// </summary>
    public CBasicSkinMeshInfo[] m_BasicSMFInfo;

    /// <summary>
    /// Replaced with a fresh three-entry array by initFaceAnimation, which loads only entry 0;
    /// OnFaceAnimation returns early while this is null or empty.
    /// </summary>
    public GameObject[] m_pFaceObject;
    public GameObject m_pCurFaceObject;
    private System.WeakReference m_pAttacker;

    public byte m_bAttackerType;
    public string m_szName;
    /// <summary>
    /// Non-zero while an event outfit chosen by OnEquipEventItem is worn. OnEquipItem(ItemTemplate)
    /// and OnUnEquip both return immediately while it is non-zero, which locks the outfit in place
    /// until OnUnEquipEventItem clears it.
    /// </summary>
    public byte m_bEquipedEventItemType;

    /// <summary>
    /// Written through _Level so that the animation manager's copy of the level stays in step with
    /// this field.
    /// </summary>
    private ushort m_wLevel;

    public ushort m_wStr;
    public ushort m_wDex;
    public ushort m_wInt;
    public ushort m_wCon;
    public ushort m_wCha;

    /// <summary>
    /// Derived combat values: SetBattlePower computes them as sums of base stats, while
    /// SetPower(BrotherObjectInfo) copies them as supplied.
    /// </summary>
    public ushort m_wAP;
    public ushort m_wDP;
    public ushort m_wBlockingRate;
    public ushort m_wCriticalRate;
    public float m_fAttackSpeed;


    public ushort m_wHpMax;
    /// <summary>
    /// HP used in battle. IsDie treats exactly 0 as dead, CheckAttack stops at 0, and OnHitted
    /// lowers it by the computed damage but never below 1.
    /// </summary>
    public ushort m_wHp;

    /// <summary>
    /// Base point for the floating numbers shown by OnDefend, OnAvoid and OnDie; OnSetupEquipItem
    /// sets it to the origin, and each method adds its offsets to a local copy.
    /// </summary>
    public Vector3 m_vHeadPos;
    /// <summary>
    /// Home position captured in OnSetupEquipItem. Chat bubbles spawn here, OnRecoverPosition snaps
    /// back to it, and the general loop applies a walking step only while the new z stays greater
    /// than this z.
    /// </summary>
    public Vector3 m_vPos;
    /// <summary>
    /// Rotation restored together with m_vPos by OnRecoverPosition.
    /// </summary>
    public Quaternion m_qRot;

    /// <summary>
    /// Walk state for the general loop: with m_flagMove set, m_flagRun moves forward at one unit
    /// per second and otherwise the model backs up at half that speed. OnSetMove sets m_flagMove;
    /// Start and OnRecoverPosition clear both.
    /// </summary>
    public bool m_flagMove = false;
    public bool m_flagRun = false;
    /// <summary>
    /// Latched by OnBattleAI once the map's battle result is above 0; from then on each battle
    /// frame asks CheckAttack whether to attack.
    /// </summary>
    public bool m_flagBattleStart;

    public RSFaceAnimationMgr m_pFaceAnimationMgr;
    public BrotherAnimation m_pAnimation;
    public RSSoundMgr m_pSoundMgr;
    public RSEffectMgr m_pEffectMgr;

    /// <summary>
    /// Seconds since the last positioned chat bubble: the general loop adds deltaTime,
    /// OnSelfChatting(string, Vector3) refuses below 2 seconds and zeroes it on success, and the
    /// knock-down chatter waits for more than 3.
    /// </summary>
    public float m_fTime;

    /// <summary>
    /// When set, both stat-based SetPower overloads ignore their stat arguments and copy from
    /// _pBrother, and the general loop reacts to that brother's HP instead of running the greeting
    /// timer.
    /// </summary>
    public bool m_flagMyBrother;    //자신의 동생인가?
    /// <summary>
    /// SetAttacker sets this from whether an attacker exists; it selects the LateUpdate loop and
    /// turns touch and rotation in Update off.
    /// </summary>
    public bool m_flagBattleMode;   //전투중인가?
    /// <summary>
    /// While set, OnEmotionAI does nothing and the parameterless and positioned OnSelfChatting
    /// overloads return; the single-string overload instead creates a bubble that does not close
    /// itself.
    /// </summary>
    public bool m_flagBrotherChatting;

    /// <summary>
    /// Created in OnSetupEquipItem; both EquipItems overloads re-initialise it after every equip
    /// pass, and OnUpdateSisterTouch asks it which collider was touched.
    /// </summary>
    public BrotherPicking m_pPicking;
    /// <summary>
    /// Found by the exact scene object name Sister_FD_CAT in InitCat; it may stay null, and the
    /// touch reaction checks it before use.
    /// </summary>
    FunctionDecoObject m_pCat;

    public static Quaternion QtInvenRotation = Quaternion.Euler(0f, 168.5788f, 0f);
    public static Quaternion QtLobbyRotation = Quaternion.Euler(0f, 177f, 0f);

    /// <summary>
    /// Remembers whether backpack slot 5 was active before setVisibleBrother hides the whole model,
    /// because SetActiveRecursively(true) would otherwise turn the slot back on regardless of its
    /// earlier state.
    /// </summary>
    bool m_bBackPackVisible = false;
    /// <summary>
    /// Angel or devil variant: changing it through BrotherType rebuilds the face animation list,
    /// getBasicItem picks default gear from it, and the idle and chat selections depend on it.
    /// </summary>
    eAngelDevilType m_eBrotherType;

    private float m_fCheckTime;
    private bool m_flagHi;
    /// <summary>
    /// Attack cooldown accumulator: CheckAttack fires once it passes 0.8 seconds and resets it to
    /// 0, OnBattleAI primes it to 1.0 so the first check fires at once, and OnDefend, OnAvoid and
    /// OnHitted halve it, which pushes the next attack later.
    /// </summary>
    private float m_fAttackTime;

    //-------------------------------------------------------------------------------
    public GameObject _pGameObject
    {
        get {
            // Returns null once the target is collected; since the null checks use Unity's
            // overloaded equality, a destroyed but uncollected object also reads as null there.
            return m_pGameObject.Target as GameObject;
        }
        set {
            m_pGameObject = new System.WeakReference(value);
        }
    }
    //-------------------------------------------------------------------------------
    public Brother _pBrother
    {
        get {
            return m_pBrother.Target as Brother;
        }
        set {
            m_pBrother = new System.WeakReference(value);
        }
    }
    //-------------------------------------------------------------------------------
    public GameObject _pAttacker
    {
        get {
            // Same pattern as _pGameObject; reading it before SetAttacker has run leaves
            // m_pAttacker null.
            return m_pAttacker.Target as GameObject;
        }
        set {
            m_pAttacker = new System.WeakReference(value);
        }
    }

    public ushort _Level
    {
        get
        {
            return m_wLevel;
        }
        set
        {
            m_wLevel = value;
            // Mirrors the level into the animation manager only when both exist, so setting _Level
            // before m_pAnimation is created stores the field alone; the SetPower overloads create
            // m_pAnimation first for this reason.
            if (m_pAnimation != null && m_pAnimation.m_AnimationMgr != null)
            {
                m_pAnimation.m_AnimationMgr.m_uBrotherLevel = m_wLevel;
            }
        }
    }

    public FunctionDecoObject PCat
    {
        get
        {
            return m_pCat;
        }
        set
        {
            m_pCat = value;
        }
    }

    public eAngelDevilType BrotherType
    {
        get
        {
            return m_eBrotherType;
        }
        set
        {
            // Only a real change rebuilds the face list, so repeated setBrotherType calls with the
            // same type leave the face animations untouched.
            if (m_eBrotherType != value)
            {
                m_eBrotherType = value;
                initFaceAnimation();
            }
        }
    }

    //-------------------------------------------------------------------------------
    public void OnTranslate(Vector3 vTrans)
    {
        // Translate and Rotate without a Space argument act in local space, so these move and turn
        // relative to the model's own axes.
        transform.Translate(vTrans);
    }
    //-------------------------------------------------------------------------------
    public void SetPosition(Vector3 vPos)
    {
        transform.position = vPos;
    }
    //-------------------------------------------------------------------------------
    public void OnRotate(Vector3 vRot)
    {
        transform.Rotate(vRot);
    }
    //-------------------------------------------------------------------------------
    public void SetRotate(Quaternion qRot)
    {
        transform.rotation = qRot;
    }
    //-------------------------------------------------------------------------------
    public Vector3 GetPosition()
    {
        return transform.position;
    }
    //-------------------------------------------------------------------------------
    public Quaternion GetRotate()
    {
        return transform.rotation;
    }
    //-------------------------------------------------------------------------------
    public void setVisibleBrother(bool flagShow)
    {
        // The backpack state is sampled only while visible, because once the hierarchy is inactive
        // slot 5 reads as inactive too. Example: backpack hidden while shown, then hide and show
        // again: the saved false is restored instead of the true that SetActiveRecursively(true)
        // leaves. Slot 5 must already exist.
        if (gameObject.active)
        {
            m_bBackPackVisible = m_DummyObject[5].active;
        }
        
        // Calling with the current visibility does nothing, which also keeps the saved backpack
        // flag from being overwritten by a second hide.
        if (gameObject.active != flagShow)
        {   
            gameObject.SetActiveRecursively(flagShow);   

            if (flagShow)
            {
                m_DummyObject[5].active = m_bBackPackVisible;
            }
        }
    }
    //-------------------------------------------------------------------------------
    public void setVisibleExistedBrother(bool flagShow)
    {

        // Unlike setVisibleBrother, showing rebuilds gear from current data with EquipItems and
        // refreshes the cat reference with InitCat after the hierarchy is reactivated; hiding only
        // deactivates it.
        if (gameObject.active != flagShow)
        {
            gameObject.SetActiveRecursively(flagShow);
            if (flagShow)
            {
                EquipItems();
                InitCat();
            }
        }
    }
    //-------------------------------------------------------------------------------
    public void SetPower(ushort wLevel, ushort wStr, ushort wDex, ushort wSta, ushort wInt, ushort wCha, ushort wHp, ushort wHpMax)
    {
        // The animation wrapper is created first because assigning _Level writes into it. For the
        // player's own character all eight values come from _pBrother's info and the arguments are
        // ignored; otherwise the arguments are used, with wSta stored in m_wCon. Either way
        // SetBattlePower then recomputes AP, DP, speed and rates.
        if (m_pAnimation == null)
        {
            m_pAnimation = new BrotherAnimation(gameObject, this);
        }
        if (m_flagMyBrother)
        {
            _Level = _pBrother.m_BrotherInfo.m_wLevel;
            m_wStr = _pBrother.m_BrotherInfo.m_wStr;
            m_wDex = _pBrother.m_BrotherInfo.m_wDex;
            m_wInt = _pBrother.m_BrotherInfo.m_wInt;
            m_wCon = _pBrother.m_BrotherInfo.m_wCon;
            m_wCha = _pBrother.m_BrotherInfo.m_wCha;
            m_wHp = _pBrother.m_BrotherInfo.m_wHp;
            m_wHpMax = _pBrother.m_BrotherInfo.m_wHpMax;
        }
        else
        {
            _Level = wLevel;
            m_wStr = wStr;
            m_wDex = wDex;
            m_wInt = wInt;
            m_wCon = wSta;
            m_wCha = wCha;
            m_wHp = wHp;
            m_wHpMax = wHpMax;
        }

        SetBattlePower();
    }
    //-------------------------------------------------------------------------------
    public void SetPower(ushort wLevel, BalanceTemplate pBalanceTemplate, ushort wHp, ushort wHpMax)
    {
        // Same flow as the overload above, but for other characters the five base stats come from
        // the balance template, whose m_wSta feeds m_wCon, while level and HP come from the
        // arguments.
        if (m_pAnimation == null)
        {
            m_pAnimation = new BrotherAnimation(gameObject, this);
        }
        if (m_flagMyBrother)
        {
            _Level = _pBrother.m_BrotherInfo.m_wLevel;
            m_wStr = _pBrother.m_BrotherInfo.m_wStr;
            m_wDex = _pBrother.m_BrotherInfo.m_wDex;
            m_wInt = _pBrother.m_BrotherInfo.m_wInt;
            m_wCon = _pBrother.m_BrotherInfo.m_wCon;
            m_wCha = _pBrother.m_BrotherInfo.m_wCha;
            m_wHp = _pBrother.m_BrotherInfo.m_wHp;
            m_wHpMax = _pBrother.m_BrotherInfo.m_wHpMax;
        }
        else
        {
            _Level = wLevel;
            m_wStr = pBalanceTemplate.m_wStr;
            m_wDex = pBalanceTemplate.m_wDex;
            m_wInt = pBalanceTemplate.m_wInt;
            m_wCon = pBalanceTemplate.m_wSta;
            m_wCha = pBalanceTemplate.m_wCha;
            m_wHp = wHp;
            m_wHpMax = wHpMax;
        }

        SetBattlePower();
    }
    //-------------------------------------------------------------------------------
    public void SetPower(BrotherObjectInfo pBrotherInfo)
    {
        // Takes every value, derived ones included, straight from the info object and does not
        // call SetBattlePower, so AP, DP, attack speed and rates stay as supplied; it also clears
        // m_flagMyBrother.
        if (m_pAnimation == null)
        {
            m_pAnimation = new BrotherAnimation(gameObject, this);
        }
        m_flagMyBrother = false;

        m_szName = pBrotherInfo.m_szName;

        _Level = pBrotherInfo.m_wLevel;
        m_wStr = pBrotherInfo.m_wStr;
        m_wDex = pBrotherInfo.m_wDex;
        m_wInt = pBrotherInfo.m_wInt;
        m_wCon = pBrotherInfo.m_wCon;
        m_wCha = pBrotherInfo.m_wCha;
        m_wHp = pBrotherInfo.m_wHp;
        m_wHpMax = pBrotherInfo.m_wHpMax;
        m_wAP = pBrotherInfo.m_wAP;
        m_wDP = pBrotherInfo.m_wDP;
        m_fAttackSpeed = pBrotherInfo.m_fAttackSpeed;
        m_wBlockingRate = pBrotherInfo.m_wBlockingRate;
        m_wCriticalRate = pBrotherInfo.m_wCriticalRate;
    }
    //-------------------------------------------------------------------------------
    public void SetBattlePower()
    {
        // Each derived value is the sum of two base stats, cast back to ushort so a sum above
        // 65535 wraps. Example: Con 10, Str 12, Dex 8, Int 5, Cha 7 gives AP 22, DP 18, attack
        // speed 13, blocking 15 and critical 20.
        m_wAP = (ushort)(m_wCon + m_wStr);
        m_wDP = (ushort)(m_wCon + m_wDex);
        m_fAttackSpeed = m_wDex + m_wInt;
        m_wBlockingRate = (ushort)(m_wDex + m_wCha);
        m_wCriticalRate = (ushort)(m_wDex + m_wStr);
    }
    //-------------------------------------------------------------------------------
    public void OnMyBrother()
    {        
        // Marks this as the player's own character and registers it with the shared Brother
        // singleton; SetPower and the general loop then take stats and HP from that singleton.
        m_flagMyBrother = true;
        SingleTon.Brother.SetBrotherObject(this);
        
    }
    //-------------------------------------------------------------------------------
    void Start()
    {
        m_flagMove = false;
        m_flagRun = false;

        if (m_pAnimation == null)
        {
            m_pAnimation = new BrotherAnimation(gameObject, this);
        }
        
        // The weak references, the time counter and the per-object sound and effect managers are
        // set here; both LateUpdate loops call m_pSoundMgr and m_pEffectMgr without null checks,
        // so they rely on this having run.
        _pGameObject = gameObject;
        _pBrother = SingleTon.Brother;
        m_fTime = 0.0f;
        m_pSoundMgr = new RSSoundMgr(gameObject);
        m_pEffectMgr = new RSEffectMgr(gameObject);

        // initFaceAnimation indexes m_DummyObject, so the slot array built by OnSetupEquipItem
        // must exist by the time Start runs.
        InitCat();
        initFaceAnimation();
    }

    private void InitCat()
    {
        // Looks the cat up by exact name across the scene; when nothing matches, m_pCat keeps its
        // previous value.
        GameObject pCat = GameObject.Find("Sister_FD_CAT");
        if (pCat != null)
        {
            m_pCat = pCat.GetComponent<FunctionDecoObject>();
        }
    }

    //-------------------------------------------------------------------------------
    public void initFaceAnimation()
    {
        // Face animation needs the head slot 3. Without it the manager and current face object are
        // dropped, and the null checks in both update loops then skip face updates.
        if (m_DummyObject[3] != null)
        {
            // A new array is allocated on every call, so entry 0 is loaded from the asset bundle
            // each time and the other two entries stay null.
            m_pFaceObject = new GameObject[3];
            m_pCurFaceObject = m_pFaceObject[0];
            if (m_pFaceObject[0] == null)
            {
                m_pFaceObject[0] = (GameObject)AssetBundleModule.Load("Object/TEST_CharacterObject/Basic/Ga_01_F", typeof(GameObject));

            }
            // The manager is created once and bound to the head slot; later calls, such as those
            // triggered by a BrotherType change, reuse it.
            if (m_pFaceAnimationMgr == null)
            {
                m_pFaceAnimationMgr = new RSFaceAnimationMgr(m_DummyObject[3]);
            }

            // Face frames are applied to the first shared material of the head renderer, so every
            // renderer using that material changes with it.
            Material pMaterial = m_DummyObject[3].renderer.sharedMaterials[0];

            // Clearing first lets this run again after a type change without leaving the previous
            // set's entries registered.
            m_pFaceAnimationMgr.RemoveFaceAnimationAll();

            // Devil characters use the texture names with an _1 suffix; the other arguments are
            // the same in both sets, and every path ends with the screen-size tail from
            // StringData.
            if (BrotherType == eAngelDevilType.eADT_Devil)
            {
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa1, pMaterial, 2, 1, 1.5f, 0, "Face/CFa1_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa2, pMaterial, 1, 1, 1f, 0, "Face/CFa2_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa3, pMaterial, 2, 1, 1f, 0, "Face/CFa3_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa4, pMaterial, 1, 1, 1f, 0, "Face/CFa4_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa5, pMaterial, 1, 1, 1f, 0, "Face/CFa5_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa6, pMaterial, 2, 1, 1f, 0, "Face/CFa6_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa7, pMaterial, 1, 1, 1f, 0, "Face/CFa7_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa8, pMaterial, 4, 1, 4f, 0, "Face/CFa8_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa9, pMaterial, 2, 1, 1f, 0, "Face/CFa9_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb0, pMaterial, 1, 1, 1f, 0, "Face/CFb0_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb1, pMaterial, 2, 1, 2f, 0, "Face/CFb1_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb2, pMaterial, 2, 1, 2f, 0, "Face/CFb2_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb3, pMaterial, 1, 1, 1f, 0, "Face/CFb3_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb4, pMaterial, 1, 1, 1f, 0, "Face/CFb4_1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb5, pMaterial, 2, 1, 3f, 0, "Face/CFb5_1" + StringData.GetSizeOfScreenAddTailName());                
            }
            else
            {
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa1, pMaterial, 2, 1, 1.5f, 0, "Face/CFa1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa2, pMaterial, 1, 1, 1f, 0, "Face/CFa2" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa3, pMaterial, 2, 1, 1f, 0, "Face/CFa3" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa4, pMaterial, 1, 1, 1f, 0, "Face/CFa4" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa5, pMaterial, 1, 1, 1f, 0, "Face/CFa5" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa6, pMaterial, 2, 1, 1f, 0, "Face/CFa6" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa7, pMaterial, 1, 1, 1f, 0, "Face/CFa7" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa8, pMaterial, 4, 1, 4f, 0, "Face/CFa8" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFa9, pMaterial, 2, 1, 1f, 0, "Face/CFa9" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb0, pMaterial, 1, 1, 1f, 0, "Face/CFb0" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb1, pMaterial, 2, 1, 2f, 0, "Face/CFb1" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb2, pMaterial, 2, 1, 2f, 0, "Face/CFb2" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb3, pMaterial, 1, 1, 1f, 0, "Face/CFb3" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb4, pMaterial, 1, 1, 1f, 0, "Face/CFb4" + StringData.GetSizeOfScreenAddTailName());
                m_pFaceAnimationMgr.AddFaceAnimation((ushort)eFaceCode.CFb5, pMaterial, 2, 1, 3f, 0, "Face/CFb5" + StringData.GetSizeOfScreenAddTailName());
            }

            // The first face code is started as soon as the set is registered.
            OnFaceAnimation(eFaceCode.CFa1);
        }
        else
        {
            m_pFaceAnimationMgr = null;
            m_pCurFaceObject = null;
        }
    }
    //-------------------------------------------------------------------------------
    public void InitEquipItem(EquipPos ePos)
    {
        // Maps a slot to the item type whose default should be restored: backpack and weapon are
        // cleared, body and hair get default gear, BODYIN maps to PROTECTOR_IN which changes
        // nothing, and any other slot is ignored.
        switch (ePos)
        {
            case EquipPos.BACKPACK:
                InitEquipItem(EquipItemType.BACK);
                break;
            case EquipPos.BODY:
                InitEquipItem(EquipItemType.PROTECTOR);
                break;
            case EquipPos.BODYIN:
                InitEquipItem(EquipItemType.PROTECTOR_IN);
                break;
            case EquipPos.HAIR:
                InitEquipItem(EquipItemType.HAT);
                break;
            case EquipPos.WEAPON_R:
                InitEquipItem(EquipItemType.WEAPON);
                break;
            default:
                break;
        }
    }

    public int getBasicItem(EquipItemType eEquipItemType)
    {
        // Returns the item template ID of default gear: angel and untyped characters get 2 for HAT
        // and 1 for PROTECTOR, devils get 4 and 3, and any other item type returns 1.
        int ret = 1;
        switch (BrotherType)
        {
            case eAngelDevilType.eADT_Angel:
                switch (eEquipItemType)
                {
                    case EquipItemType.HAT:
                        ret = 2;
                        break;
                    case EquipItemType.PROTECTOR:
                        ret = 1;
                        break;
                }
                break;
            case eAngelDevilType.eADT_Devil:
                switch (eEquipItemType)
                {
                    case EquipItemType.HAT:
                        ret = 4;
                        break;
                    case EquipItemType.PROTECTOR:
                        ret = 3;
                        break;
                }
                break;
            default:
                switch (eEquipItemType)
                {
                    case EquipItemType.HAT:
                        ret = 2;
                        break;
                    case EquipItemType.PROTECTOR:
                        ret = 1;
                        break;
                }
                break;
        }
        return ret;
    }
    //-------------------------------------------------------------------------------
    public void InitEquipItem(EquipItemType eEquipItemType)
    {
        // Weapon and backpack are emptied, hat and protector receive the template from
        // getBasicItem, and PROTECTOR_IN is left alone. NONE or any unlisted type resets
        // everything: default hat and protector, then backpack slot 5 hidden and weapon slot 1
        // cleared. Every path goes through OnEquipItem or OnUnEquip, so nothing changes while an
        // event outfit is worn.
        switch (eEquipItemType)
        {
            case EquipItemType.WEAPON:
                {
                    OnUnEquip((byte)eEquipItemType);
                }
                break;
            case EquipItemType.PROTECTOR:
                {
                    ItemTemplate pItemTemplate = GlobalData.GetItemTemplate((ushort)getBasicItem(eEquipItemType));
                    OnEquipItem(pItemTemplate);
                }
                break;
            case EquipItemType.HAT:
                {
                    ItemTemplate pItemTemplate = GlobalData.GetItemTemplate((ushort)getBasicItem(eEquipItemType));
                    OnEquipItem(pItemTemplate);
                }
                break;
            case EquipItemType.BACK:
                {
                    OnUnEquip((byte)eEquipItemType);
                }
                break;
            case EquipItemType.PROTECTOR_IN:
                break;
            case EquipItemType.NONE:
            default:
                InitEquipItem(EquipItemType.HAT);
                InitEquipItem(EquipItemType.PROTECTOR);
                OnUnEquip(5);
                OnUnEquip(1);
                break;
        }
    }

    private void setBrotherType(BrotherObjectInfo pObjectInfo = null)
    {
        // Prefers the type in the passed info, falls back to the shared brother's info, and leaves
        // the type unchanged when neither is available.
        if (pObjectInfo != null)
        {
            BrotherType = pObjectInfo.EADT;
        }
        else if(SingleTon.Brother != null
            && SingleTon.Brother.m_BrotherInfo != null)
        {
            BrotherType = SingleTon.Brother.m_BrotherInfo.EADT;
        }
    }

    //-------------------------------------------------------------------------------
    public void OnSetupEquipItem(BrotherObjectInfo pObjectInfo = null)
    {
        // Order matters: the slot and skin-info arrays are allocated and filled by SetUpDummy
        // before any equip call indexes them, the type is set before defaults so getBasicItem
        // picks the right variant, and defaults go on first so real gear can overwrite them. The
        // current position becomes the home position.
        m_vPos = gameObject.transform.position;
        if (m_pAnimation == null)
        {
            m_pAnimation = new BrotherAnimation(gameObject, this);
        }

        // A fresh array replaces any slots assigned in the inspector, so SetUpDummy always
        // searches the children again.
        m_DummyObject = new GameObject[12];
        m_pPicking = new BrotherPicking(this);
        m_BasicSMFInfo = new CBasicSkinMeshInfo[12];
        SetUpDummy();
        m_vHeadPos = new Vector3(0.0f, 0.0f, 0.0f);
        setBrotherType(pObjectInfo);
        InitEquipItem(EquipItemType.NONE);
        EquipItems(pObjectInfo);
    }

    public void EquipItems(BrotherObjectInfo pObjectInfo, EquipPos ePos)
    {
        // With info: every look-socket item is equipped, then at most one regular item whose slot
        // equals ePos is equipped, and only if no look item already filled that slot; the second
        // loop stops at the first regular item in that slot either way. Without info, gear comes
        // from the shared brother's equip inventory.
        if (pObjectInfo != null)
        {
            bool[] bEquipPos = new bool[12];
            byte bEquipedPos = 0;
            for (int i = 0; i < pObjectInfo.m_wLookSocketRefID.Length; i++)
            {
                ushort wItemID = pObjectInfo.m_wLookSocketRefID[i];
                if (wItemID > 0)
                {
                    ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wItemID);
                    if (pItemTemplate != null)
                    {
                        OnEquipItem(pItemTemplate);
                        // All branches mark the item's slot; only a match with a non-zero ePos
                        // also records the slot in bEquipedPos.
                        if ((int)ePos != 0)
                        {
                            if (pItemTemplate.m_bPos == (byte)ePos)
                            {
                                bEquipPos[pItemTemplate.m_bPos] = true;
                                bEquipedPos = pItemTemplate.m_bPos;
                            }
                            else
                            {
                                bEquipPos[pItemTemplate.m_bPos] = true;
                            }
                        }
                        else
                        {
                            bEquipPos[pItemTemplate.m_bPos] = true;
                        }
                    }
                }
            }
            for (int i = 0; i < pObjectInfo.m_wEqupRefItemID.Length; i++)
            {
                ushort wItemID = pObjectInfo.m_wEqupRefItemID[i];
                if (wItemID > 0)
                {
                    ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wItemID);
                    if (pItemTemplate != null && pItemTemplate.m_bPos == (byte)ePos)
                    {
                        if (bEquipPos[pItemTemplate.m_bPos] == false)
                        {
                            OnEquipItem(pItemTemplate);
                            bEquipPos[pItemTemplate.m_bPos] = true;
                            bEquipedPos = pItemTemplate.m_bPos;
                        }
                        break;
                    }
                }
            } 
            if (bEquipedPos == 5 && bEquipPos[5] == false)
            {
                InitEquipItem(EquipItemType.BACK);                   
            }
        }
        else
        {
            // An inventory item with a look-socket ID is shown with that template when it exists;
            // when the lookup fails the item's own template is equipped but its slot is not
            // marked. An unmarked slot 5 then hides the backpack.
            Inventory pCurInventory = SingleTon.Brother.m_InventoryMgr.m_pEquipInventory;
            if (pCurInventory != null)
            {
                bool[] bEquipPos = new bool[12];
                ArrayList arr = pCurInventory.GetList();
                for (int i = 0; i < arr.Count; i++)
                {
                    Item pTestItem = (Item)arr[i];
                    if (pTestItem.m_wLookSocketRefID > 0)
                    {
                        ItemTemplate pTempIT = GlobalData.GetItemTemplate(pTestItem.m_wLookSocketRefID);
                        if (pTempIT != null)
                        {
                            OnEquipItem(pTempIT);
                            bEquipPos[pTempIT.m_bPos] = true;
                            Debug.Log("bEquipPos true " + pTempIT.m_bPos);
                        }
                        else
                        {
                            OnEquipItem(pTestItem.m_pItemTemplate);
                        }
                    }
                    else
                    {
                        OnEquipItem(pTestItem.m_pItemTemplate);
                        bEquipPos[pTestItem.m_pItemTemplate.m_bPos] = true;
                        Debug.Log("bEquipPos true " + pTestItem.m_pItemTemplate.m_bPos);
                    }
                }
                if (bEquipPos[5] == false)
                {
                    InitEquipItem(EquipItemType.BACK);
                }
            }
        }

        // The picking helper is re-initialised against the re-equipped model on every path through
        // this method.
        m_pPicking.InitBrother(this);
    }

    //-------------------------------------------------------------------------------
    public void EquipItems(BrotherObjectInfo pObjectInfo = null)
    {
        // ePos is fixed at NONE here, so the (int)ePos != 0 tests never pass: every look item is
        // equipped and marked, then each regular item fills its slot only if still unmarked, so
        // the first one per slot wins. Example: a look hat plus regular hat and body leaves the
        // look hat and equips the body.
        EquipPos ePos = EquipPos.NONE;
        setBrotherType(pObjectInfo);
        if (pObjectInfo != null)
        {
            bool[] bEquipPos = new bool[12];
            for (int i = 0; i < pObjectInfo.m_wLookSocketRefID.Length; i++)
            {
                ushort wItemID = pObjectInfo.m_wLookSocketRefID[i];
                if (wItemID > 0)
                {
                    ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wItemID);
                    if (pItemTemplate != null)
                    {
                        OnEquipItem(pItemTemplate);
                        if ((int)ePos != 0 && pItemTemplate.m_bPos == (byte)ePos)
                        {
                            bEquipPos[pItemTemplate.m_bPos] = true;
                            break;
                        }
                        bEquipPos[pItemTemplate.m_bPos] = true;
                    }
                }
            }
            for (int i = 0; i < pObjectInfo.m_wEqupRefItemID.Length; i++)
            {
                ushort wItemID = pObjectInfo.m_wEqupRefItemID[i];
                if (wItemID > 0)
                {
                    ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wItemID);
                    if (pItemTemplate != null)
                    {
                        if ((int)ePos != 0 && pItemTemplate.m_bPos == (byte)ePos)
                        {
                            if (bEquipPos[pItemTemplate.m_bPos] == false)
                            {                                    
                                OnEquipItem(pItemTemplate);
                                bEquipPos[pItemTemplate.m_bPos] = true;
                            }                                
                            break;
                        }
                        if (bEquipPos[pItemTemplate.m_bPos] == false)
                        {                                
                            OnEquipItem(pItemTemplate);
                            bEquipPos[pItemTemplate.m_bPos] = true;
                        }
                    }
                }
            } 
            // Slots nothing filled get their defaults: an empty slot 5 hides the backpack and an
            // empty slot 2 receives the basic hat for the current type.
            if (bEquipPos[5] == false)
            {
                InitEquipItem(EquipItemType.BACK);
            }
            if (bEquipPos[2] == false)
            {
                InitEquipItem(EquipItemType.HAT);
            }
        }
        else
        {
            // Same inventory path as the other overload, followed by the backpack and hat defaults
            // for unmarked slots 5 and 2.
            Inventory pCurInventory = SingleTon.Brother.m_InventoryMgr.m_pEquipInventory;
            if (pCurInventory != null)
            {
                bool[] bEquipPos = new bool[12];
                ArrayList arr = pCurInventory.GetList();
                for (int i = 0; i < arr.Count; i++)
                {
                    Item pTestItem = (Item)arr[i];
                    if (pTestItem.m_wLookSocketRefID > 0)
                    {
                        ItemTemplate pTempIT = GlobalData.GetItemTemplate(pTestItem.m_wLookSocketRefID);
                        if (pTempIT != null)
                        {
                            OnEquipItem(pTempIT);
                            bEquipPos[pTempIT.m_bPos] = true;
                        }
                        else
                        {
                            OnEquipItem(pTestItem.m_pItemTemplate);
                        }
                    }
                    else
                    {
                        OnEquipItem(pTestItem.m_pItemTemplate);
                        bEquipPos[pTestItem.m_pItemTemplate.m_bPos] = true;
                    }
                }
                if (bEquipPos[5] == false)
                {
                    InitEquipItem(EquipItemType.BACK);
                }
                if (bEquipPos[2] == false)
                {
                    InitEquipItem(EquipItemType.HAT);
                }
            }
        }

        m_pPicking.InitBrother(this);
    }
    
    //-------------------------------------------------------------------------------
    void Awake()
    {        
    }
    //-------------------------------------------------------------------------------
    public void OnFaceAnimation(eFaceCode eFaceAniID)
    {
        // Returns until initFaceAnimation has built the face array; the current face object is
        // then pointed at entry 0 before the manager plays the requested code.
        if (m_pFaceObject == null || m_pFaceObject.Length == 0)
        {
            return;
        }

        GameObject pFaceObject = m_pFaceObject[0];
        if (m_pCurFaceObject != pFaceObject)
        {
            m_pCurFaceObject = pFaceObject;
        }
        m_pFaceAnimationMgr.OnFaceAniPlay(eFaceAniID, 0.5f);
    }
    //-------------------------------------------------------------------------------
    public void SetAttacker(byte bAttackerType, GameObject pAttacker)
    {
        // Battle mode follows the attacker: a non-null attacker switches LateUpdate to the battle
        // loop and plays stand pose 1, while null returns to the general loop with pose 0. A
        // destroyed attacker also reads as null through Unity's equality.
        m_bAttackerType = bAttackerType;
        _pAttacker = pAttacker;

        if (_pAttacker != null)
        {
            m_flagBattleMode = true;
        }
        else
        {
            m_flagBattleMode = false;
        }
        if (m_flagBattleMode)
        {
            m_pAnimation.OnStand(1);
        }
        else
        {
            m_pAnimation.OnStand(0);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnNuckDown()
    {
        // Clears the weapon slot, then chooses between two falling animations with even odds,
        // since the integer Range(0, 2) returns 0 or 1.
        OnUnEquip(1);
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_0);
        }
        else
        {
            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_FALL_DOWN);
        }
    }

    public bool IsNuckDown()
    {
        // Treats current animation IDs 63 and 72 as the knocked-down state; it reads the current
        // animation without a null check, so one must be set.
        if (m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID == 63 || m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID == 72)
        {
            return true;
        }
        return false;
    }
    //-------------------------------------------------------------------------------
    void OnLateUpdateBattle()
    {
        // Battle frame: advance the attack timer, return to the battle idle when the wrapper's
        // update returns true, then tick face, sound and effect managers. Unlike the general loop,
        // m_fTime does not advance here.
        OnBattleAI(Time.deltaTime);
        if (m_pAnimation.OnUpdateAnimation(Time.deltaTime) == true)
        {
            OnStand();
        }
        if (m_pFaceAnimationMgr != null)
        {
            m_pFaceAnimationMgr.OnUpdate(Time.deltaTime);
        }
        m_pSoundMgr.OnUpdate(Time.deltaTime);
        m_pEffectMgr.OnUpdate(Time.deltaTime);
    }
    //-------------------------------------------------------------------------------
    void OnLateUpdateGeneral()
    {
        // When the wrapper's update returns true, the player's own character falls at 0 HP, stands
        // up if knocked down with HP left, runs OnEmotionAI if standing, and otherwise returns to
        // idle; other characters just return to idle.
        m_fTime += Time.deltaTime;
        if (m_pAnimation.OnUpdateAnimation(Time.deltaTime) == true)
        {
            if (m_flagMyBrother)
            {
                if (SingleTon.Brother.m_BrotherInfo.m_wHp == 0)
                {
                    if (IsNuckDown() == false)
                    {
                        OnNuckDown();
                    }
                }
                else if (IsNuckDown())
                {
                    OnStand();
                }
                else if (m_pAnimation.IsStand())
                {
                    OnEmotionAI(Time.deltaTime);
                }
                else
                {
                    OnStand();
                }
            }
            else
            {
                OnStand();
            }
        }
        else if (m_pAnimation.IsStand())
        {

            // While standing, the player's own character is only checked for 0 HP; other
            // characters count toward the one-time greeting.
            if (m_flagMyBrother)
            {
                if (SingleTon.Brother.m_BrotherInfo.m_wHp == 0)
                {
                    if (IsNuckDown() == false)
                    {
                        OnNuckDown();
                    }
                }
            }
            else
            {
                // Example: with m_fCheckAITime at 4, after just over 4 standing seconds the timer
                // resets and OnHi runs; m_flagHi then blocks every later greeting while the timer
                // keeps cycling.
                m_fCheckTime += Time.deltaTime;
                if (m_fCheckTime > m_fCheckAITime)
                {
                    m_fCheckTime = 0;
                    if (!m_flagHi)
                    {
                        OnHi();
                        m_flagHi = true;
                    }
                }
            }
        }
        else if (m_flagMyBrother)
        {
            // During other animations, the player's own character thanks when still knocked down
            // with HP above 10; at 0 HP it falls if not already down, and once down says a line
            // after more than 3 seconds.
            if (SingleTon.Brother.m_BrotherInfo.m_wHp > 10)
            {
                if (IsNuckDown())
                {
                    OnThankYou();
                }
            }
            else if (SingleTon.Brother.m_BrotherInfo.m_wHp == 0)
            {
                if (IsNuckDown() == false)
                {
                    OnNuckDown();
                }
                else if(m_fTime > 3)
                {
                    // Range(0, 3) == 1 gives the attacker line with chance one third; failing
                    // that, Range(0, 2) == 1 takes the loss branch with chance one third overall,
                    // leaving one third for the final line. The positioned OnSelfChatting zeroes
                    // m_fTime when it shows a bubble.
                    if (UnityEngine.Random.Range(0, 3) == 1)
                    {
                        if (SingleTon.MyChar.m_szAttackerName.Length > 0)
                        {
                            OnSelfChatting(StringData.GetStringData(StringData.BrotherObject_10, SingleTon.MyChar.m_szAttackerName.ToString()), new Vector3(0.4f, 0.8f, 0.0f));
                        }
                        else
                        {
                            OnSelfChatting(StringData.GetStringData(StringData.BrotherObject_11), new Vector3(0.4f, 0.8f, 0.0f));
                        }
                    }
                    else if (UnityEngine.Random.Range(0, 2) == 1)
                    {
                        // Lost money or items choose one of three suffix templates: both, money
                        // only, or items only; the prefix depends on whether an attacker name is
                        // known.
                        if (SingleTon.MyChar.m_dwLostMoney > 0 ||
                            SingleTon.MyChar.m_bLostItemCount > 0)
                        {
                            uint dwMoney = SingleTon.MyChar.m_dwLostMoney;
                            byte bItemCount = SingleTon.MyChar.m_bLostItemCount;
                            string str = string.Empty;
                            if (SingleTon.MyChar.m_szAttackerName.Length > 0)
                            {
                                str = StringData.GetStringData(StringData.BrotherObject_12, SingleTon.MyChar.m_szAttackerName.ToString());
                            }
                            else
                            {
                                str = StringData.GetStringData(StringData.BrotherObject_13);
                            }
                            if (dwMoney > 0)
                            {
                                if (bItemCount > 0)
                                {
                                    str += StringData.GetStringData(StringData.BrotherObject_14, dwMoney.ToString(), bItemCount.ToString());
                                }
                                else
                                {
                                    str += StringData.GetStringData(StringData.BrotherObject_15, dwMoney.ToString());
                                }
                            }
                            else if (bItemCount > 0)
                            {
                                str += StringData.GetStringData(StringData.BrotherObject_16, bItemCount.ToString());
                            }
                        }
                        else
                        {
                            OnSelfChatting(StringData.GetStringData(StringData.BrotherObject_17), new Vector3(0.4f, 0.8f, 0.0f));
                        }
                    }
                    else
                    {
                        OnSelfChatting(StringData.GetStringData(StringData.BrotherObject_18), new Vector3(0.4f, 0.8f, 0.0f));
                    }
                }
            }

        }

        if (m_pFaceAnimationMgr != null)
        {
            m_pFaceAnimationMgr.OnUpdate(Time.deltaTime);
        }
        // Running adds forward × deltaTime and walking subtracts half of that; the step is applied
        // only while its z stays above the home z. Example: home z 0, forward (0,0,1), deltaTime
        // 0.02: running reaches 0.02 and moves, walking gives −0.01 and is refused.
        if (m_flagMove)
        {
            Vector3 vBackPos = gameObject.transform.position;
            if (m_flagRun)
            {
                vBackPos += gameObject.transform.forward * Time.deltaTime;
            }
            else
            {
                vBackPos -= gameObject.transform.forward * Time.deltaTime / 2;
            }
            if (m_vPos.z < vBackPos.z)
            {
                gameObject.transform.position = vBackPos;
            }
        }
        m_pSoundMgr.OnUpdate(Time.deltaTime);
        m_pEffectMgr.OnUpdate(Time.deltaTime);
    }
    //-------------------------------------------------------------------------------
    void LateUpdate()
    {
        // SetAttacker controls this flag; both loops tick the face, sound and effect managers
        // every frame.
        if (m_flagBattleMode)
        {
            OnLateUpdateBattle();
        }
        else
        {
            OnLateUpdateGeneral();
        }
    }
    //-------------------------------------------------------------------------------
    void Update()
    {
        // Touch reactions and drag rotation are suppressed during battle.
        if (!m_flagBattleMode)
        {
            OnUpdateSisterTouch();
            OnUpdateSisterRotate();
        }
    }

    private void OnUpdateSisterRotate()
    {
        // No rotation while the animation wrapper reports dead.
        if (m_pAnimation != null && m_pAnimation.IsDead())
        {
            return;
        }

        // 팝업창 오픈과 함께 일시정지
        if (FCPopUpUI.TopMenuTouchable == false)
        {
            return;
        }

        // Rotation needs the primary mouse button held and at least one touch whose first position
        // picks an object; with no touches pAt stays null and nothing turns.
        if (Input.GetKey(KeyCode.Mouse0))
        {
            GameObject pAt = null;

            if (Input.touchCount > 0)
            {
                pAt = GlobalData.PickObject(Input.GetTouch(0).position);
            }

            if (pAt != null)
            {
                // PC platforms turn by Mouse X times −20 degrees about Y; others by the negated
                // horizontal touch delta, so a 10-pixel swipe to the right turns −10 degrees.
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                {
                    OnRotate(new Vector3(0.0f, Input.GetAxis("Mouse X") * -20.0f, 0.0f));
                }
                else
                {
                    if (Input.touchCount > 0)
                    {
                        OnRotate(new Vector3(0.0f, -Input.GetTouch(0).deltaPosition.x, 0.0f));
                    }
                }
            }
        }
    }

    //-------------------------------------------------------------------------------
    private void OnUpdateSisterTouch()
    {
        // Each frame the picking helper reports a touched collider: eCT_HEAD, eCT_BREAST and
        // either leg each start a different emotion.
        if (m_pAnimation != null)
        {
            if (!m_pAnimation.IsDead())
            {
                BrotherPicking.eColliderType eColType;
                bool flagPicking = m_pPicking.getPickingObject(out eColType);
                if (flagPicking)
                {
                    switch (eColType)
                    {
                        case BrotherPicking.eColliderType.eCT_HEAD:
                            {
                                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_TOUCH_HEAD);
                            }
                            break;
                        case BrotherPicking.eColliderType.eCT_BREAST:
                            {
                                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_NO_DEVIL_00);
                                // Range(0, 4) == 0 gives the cat a one-in-four chance to play its
                                // touch animation and a line at its own position, when a cat was
                                // found.
                                byte iRandom = (byte)UnityEngine.Random.Range(0, 4);
                                if (iRandom == 0)
                                {
                                    if (m_pCat != null)
                                    {
                                        m_pCat.OnEmotion(FunctionDecoObject.eFDAnimation.eFA_TOUCH);
                                        m_pCat.OnSelfChatting(StringData.GetStringData(StringData.BrotherObject_38), m_pCat.transform.position);
                                    }
                                }
                            }
                            break;
                        case BrotherPicking.eColliderType.eCT_L_LEG:
                        case BrotherPicking.eColliderType.eCT_R_LEG:
                            {
                                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_NO_ANGEL_00);
                            }
                            break;
                    }
                }
            }
        }
    }
    //-------------------------------------------------------------------------------
    private void OnApplicationQuit()
    {
    }
    //-------------------------------------------------------------------------------    
    public void OnRemoveObject()
    {
        // Destroying the referenced GameObject immediately also destroys this component; the
        // reference is cleared so IsGameObject reports false afterwards.
        if (_pGameObject != null)
        {
            DestroyImmediate(_pGameObject);
            _pGameObject = null;
        }
    }
    //-------------------------------------------------------------------------------
    public bool IsGameObject()
    {
        // False once the referenced object has been destroyed or collected.
        if (_pGameObject == null)
        {
            return false;
        }
        return true;
    }
    //-------------------------------------------------------------------------------
    public void OnUnVisibelWeapon()
    {
        // Hiding slot 1 keeps its mesh and the animation weapon template, unlike OnUnEquip(1), so
        // OnVisibleWeapon can show the same weapon again.
        if (m_DummyObject[1] != null)
        {
            m_DummyObject[1].SetActiveRecursively(false);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnVisibleWeapon()
    {
        if (m_DummyObject[1] != null)
        {
            m_DummyObject[1].SetActiveRecursively(true);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnUnEquipWeapon()
    {
        // Clears mesh, material and animation weapon, then hides the slot.
        OnUnEquip(1);
        OnUnVisibelWeapon();
    }
    //-------------------------------------------------------------------------------
    public void OnEquipWeapon()
    {                
        // Shows the slot, then refills it: from the own equip inventory slot 1 normally, or, when
        // UIModeWithScene is 9, from the visited friend's info restricted to WEAPON_R.
        OnVisibleWeapon();
        Item pItem = null;
        if (SingleTon.MyChar.UIModeWithScene != 9)
        {
            pItem = SingleTon.m_Brother.m_InventoryMgr.m_pEquipInventory.GetItem((byte)1);
            if (pItem != null)
            {
                OnEquipItem(pItem);
            }
        }
        else
        {
            EquipItems(SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo, EquipPos.WEAPON_R);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnEquipItem(Item pItem)
    {
        // A look-socket ID overrides the item's own template for display, falling back to the own
        // template when that lookup returns null.
        if (pItem.m_wLookSocketRefID > 0)
        {
            ItemTemplate pTempIT = GlobalData.GetItemTemplate(pItem.m_wLookSocketRefID);
            if (pTempIT != null)
            {
                OnEquipItem(pTempIT);
            }
            else
            {
                OnEquipItem(pItem.m_pItemTemplate);
            }
        }
        else        
        {
            OnEquipItem(pItem.m_pItemTemplate);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnEquipEventItem(byte bEventItemType)
    {
        ItemTemplate pItemTemplate = null;
        // Only event types 16 and 17 map to a template; any other type, or a missing template,
        // returns with nothing changed.
        switch (bEventItemType)
        {
            case 16:
                {
                    //이도류
                    pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(2125);
                }
                break;
            case 17:
                {
                    //카타나
                    pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(2127);
                }
                break;
            default:
                break;
        }

        if (pItemTemplate == null)
        {
            return;
        }
        // The flag is cleared first because OnUnEquip and OnEquipItem both return early while it
        // is non-zero; weapon, body, hair and backpack are then reset before the outfit pieces go
        // on.
        m_bEquipedEventItemType = 0;
        OnUnEquip(1);
        OnUnEquip(4);
        OnUnEquip(2);
        OnUnEquip(5);
        // Each non-zero ID in the template's m_wData from index 1 onward is equipped; entry 0 is
        // skipped. Setting the flag afterwards locks the outfit against other equip calls.
        for (int i = 1; i < pItemTemplate.m_wData.Length; i++)
        {
            ushort wID = (pItemTemplate.m_wData[i]);
            if (wID > 0)
            {
                ItemTemplate pTempIT = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wID);
                if (pTempIT != null)
                {
                    OnEquipItem(pTempIT);
                }
            }
        }
        m_bEquipedEventItemType = bEventItemType;
    }
    //-------------------------------------------------------------------------------
    public void OnUnEquipEventItem(byte bEventItemType)
    {
        // Types 16 and 17 clear the flag; any other type leaves it, so the method returns while an
        // outfit is still marked, and proceeds if the flag was already 0.
        switch (bEventItemType)
        {
            case 16:
                {
                    //이도류
                    m_bEquipedEventItemType = 0;
                }
                break;
            case 17:
                {
                    //카타나
                    m_bEquipedEventItemType = 0;
                }
                break;
            default:
                break;
        }

        if (m_bEquipedEventItemType != 0)
        {
            return;
        }

        // Weapon cleared, body and hair back to defaults, backpack hidden; then every
        // equip-inventory item's own template is re-equipped, ignoring look sockets.
        OnUnEquip(1);
        OnUnEquip(4);
        OnUnEquip(2);
        OnUnEquip(5);

        Inventory pCurInventory = SingleTon.Brother.m_InventoryMgr.m_pEquipInventory;
        if (pCurInventory != null)
        {
            ArrayList arr = pCurInventory.GetList();
            for (int i = 0; i < arr.Count; i++)
            { 
                Item pTestItem = (Item)arr[i];
                OnEquipItem(pTestItem.m_pItemTemplate);
            }
        }
    }
    //-------------------------------------------------------------------------------
    public bool OnEquipItem(ItemTemplate pItemTemplate)
    {
        // Returns false while an event outfit is worn, for a null template, or when CanEquipItem
        // refuses and m_bType is not 120; true only after one of the four handled positions.
        if (m_bEquipedEventItemType != 0)
        {
            return false;
        }

        if (pItemTemplate == null)
        {
            return false;
        }
        if (!pItemTemplate.CanEquipItem())
        {
            if (pItemTemplate.m_bType != 120)
            {
                return false;
            }
        } 
        // Position 1 swaps the static mesh and hands the template to the animation wrapper; 4 and
        // 2 swap skinned meshes; any other position returns false.
        switch (pItemTemplate.m_bPos)
        {
            case 1: //무기
                {
                    OnChangeMesh(pItemTemplate, 1);
                    m_pAnimation.SetWeaponItemTemplate(pItemTemplate);
                }
                break;
            case 4: //옷
                {
                    OnChangeSkinnedMesh(pItemTemplate, EquipPos.BODY);
                }
                break;
            case 2: //머리장식
                {
                    OnChangeSkinnedMesh(pItemTemplate, EquipPos.HAIR);
                }
                break;
            case 5: //백팩
                {
                    // The backpack slot is activated first because OnChangeSkinnedMesh skips
                    // inactive slots.
                    m_DummyObject[5].active = true;
                    OnChangeSkinnedMesh(pItemTemplate, EquipPos.BACKPACK);
                }
                break;
            default:
                {
                    return false;
                }
        }

        return true;
    }
    //-------------------------------------------------------------------------------
    public bool IsEquipWeapon()
    {
        // Tests the right-hand slot's shared mesh, which OnUnEquip(1) nulls and OnChangeMesh
        // fills.
        if (m_DummyObject[1].GetComponent<MeshFilter>().sharedMesh == null)
        {
            return false;
        }
        return true;
    }
    //-------------------------------------------------------------------------------
    public void OnUnEquip(byte bEquipPos)
    {      
        // Ignored while an event outfit is worn. Slot 1 clears mesh, material and the animation
        // weapon; 4 and 2 fall back to default gear rather than going empty; 5 only hides the
        // backpack; 3 and unknown values change nothing.
        if (m_bEquipedEventItemType != 0)
        {
            return;
        }
        switch (bEquipPos)
        {
            case 1: //무기
                {
                    m_DummyObject[1].GetComponent<MeshFilter>().sharedMesh = null;
                    m_DummyObject[1].GetComponent<MeshRenderer>().sharedMaterial = null;
                    m_pAnimation.SetWeaponItemTemplate(null);
                }
                break;
            case 4: //옷
                {
                    InitEquipItem(EquipItemType.PROTECTOR);
                }
                break;
            case 2: //머리장식
                {
                    InitEquipItem(EquipItemType.HAT);
                }
                break;
            case 5: //백팩
                {
                    m_DummyObject[5].active = false;
                }
                break;
            case 3:
                break;
            default:
                return;                
        }
    }
    //-------------------------------------------------------------------------------
    private void BoundBoxReposition(ref Bounds pBounds, Vector3 vAddCenterValue)
    {
        pBounds.center = vAddCenterValue;
    }
    //-------------------------------------------------------------------------------
    private void SetUpDummy()
    {
        // Walks this transform and its active descendants, since GetComponentsInChildren is called
        // without includeInactive, and stores the first object with each known name in its slot; a
        // slot already filled keeps its object.
        Transform[] Childs = GetComponentsInChildren<Transform>();
        {
            foreach (Transform pChild in Childs)
            {
                switch (pChild.name)
                {
                    case "Hair":
                        if (m_DummyObject[2] == null)
                        {
                            m_DummyObject[2] = pChild.gameObject;
                        }
                        break;
                    case "BackPack":
                        if (m_DummyObject[5] == null)
                        {
                            m_DummyObject[5] = pChild.gameObject;
                        }
                        break;
                    case "Dummy_L":
                        if (m_DummyObject[7] == null)
                        {
                            // Hand slots get a MeshFilter and MeshRenderer when missing, because
                            // OnChangeMesh and OnUnEquip write to those components.
                            m_DummyObject[7] = pChild.gameObject;

                            GameObject pEquipWeaponDummy = m_DummyObject[7];
                            if (pEquipWeaponDummy != null)
                            {
                                MeshFilter pMeshFilter = pEquipWeaponDummy.GetComponent<MeshFilter>();
                                if (pMeshFilter == null)
                                {
                                    pEquipWeaponDummy.AddComponent<MeshFilter>();
                                }

                                MeshRenderer pMeshRenderer = pEquipWeaponDummy.GetComponent<MeshRenderer>();
                                if (pMeshRenderer == null)
                                {
                                    pEquipWeaponDummy.AddComponent<MeshRenderer>();
                                }
                            }
                        }
                        break;
                    case "Dummy_R":   //오른손
                        if (m_DummyObject[1] == null)
                        {
                            m_DummyObject[1] = pChild.gameObject;

                            GameObject pEquipWeaponDummy = m_DummyObject[1];
                            if (pEquipWeaponDummy != null)
                            {
                                MeshFilter pMeshFilter = pEquipWeaponDummy.GetComponent<MeshFilter>();
                                if (pMeshFilter == null)
                                {
                                    pEquipWeaponDummy.AddComponent<MeshFilter>();
                                }

                                MeshRenderer pMeshRenderer = pEquipWeaponDummy.GetComponent<MeshRenderer>();
                                if (pMeshRenderer == null)
                                {
                                    pEquipWeaponDummy.AddComponent<MeshRenderer>();
                                }
                            }
                        }
                        break;
                    case "Body":
                        if (m_DummyObject[4] == null)
                        {
                            m_DummyObject[4] = pChild.gameObject;
                        }
                        break;
                    case "BodyIn":
                        if (m_DummyObject[6] == null)
                        {
                            m_DummyObject[6] = pChild.gameObject;
                        }
                        break;
                    case "Head":
                    // Head and basis_F share slot 3; whichever comes first in traversal order
                    // fills it.
                    case "basis_F":
                        if (m_DummyObject[3] == null)
                        {
                            m_DummyObject[3] = pChild.gameObject;
                        } break;
                }
            }
        }
    }
    //--------------------------------------------------------------------------
    private void OnChangeMesh(ItemTemplate pItemTemplate, int bEquipPos)
    {
        // Copies the first MeshFilter's mesh and the first MeshRenderer's materials found in a
        // temporary instance of the item prefab onto the slot, then destroys the instance; the
        // slot ends up sharing the prefab's assets.
        if (m_DummyObject[bEquipPos] == null)
        {
            return;
        }
        if (pItemTemplate == null)
        {
            return;
        }
        byte bRet = 0;
        // The prefab is loaded on first use; if it is still null, Instantiate throws and the catch
        // below resets the slot.
        if (pItemTemplate.m_Prefab == null)
        {
            bRet = pItemTemplate.LoadPrefab(pItemTemplate.m_szPrefabName);
        }
        GameObject pEquipItemObj = null;
        try
        {
            pEquipItemObj = (GameObject)Instantiate(pItemTemplate.m_Prefab);
            MeshFilter pMeshFilter = null;
            MeshRenderer pMeshRenderer = null;
            {
                Transform[] Childs = pEquipItemObj.GetComponentsInChildren<Transform>();
                foreach (Transform pChild in Childs)
                {
                    // The filter and renderer may come from different children; the search stops
                    // as soon as both are found.
                    if (pMeshFilter == null)
                    {
                        if (pChild.GetComponent<MeshFilter>() != null)
                        {
                            pMeshFilter = pChild.GetComponent<MeshFilter>();
                        }
                    }
                    if (pMeshRenderer == null)
                    {
                        if (pChild.GetComponent<MeshRenderer>() != null)
                        {
                            pMeshRenderer = pChild.GetComponent<MeshRenderer>();
                        }                        
                    }
                    if (pMeshFilter != null && pMeshRenderer != null)
                    {
                        break;
                    }
                }
            }
            {
                // Either copy is skipped when its component is missing on the slot or in the
                // prefab, so a prefab without a renderer keeps the slot's old materials.
                MeshFilter pItemMesh = m_DummyObject[bEquipPos].GetComponent<MeshFilter>();
                MeshRenderer pMatRenderer = m_DummyObject[bEquipPos].GetComponent<MeshRenderer>();
                if (pItemMesh != null && pMeshFilter != null)
                {
                    pItemMesh.sharedMesh = pMeshFilter.sharedMesh;
                }
                if (pMatRenderer != null && pMeshRenderer != null)
                {
                    pMatRenderer.sharedMaterials = pMeshRenderer.sharedMaterials;
                }
            }
            if (pEquipItemObj != null)
            {
                GameObject.DestroyImmediate(pEquipItemObj);
            }
        }
        catch (System.Exception)
        {
            // Any failure destroys the temporary instance, unloads unused assets and resets the
            // slot to its default; the int slot is cast to EquipPos for that reset, so slot
            // numbers and EquipPos values are treated as the same.
            if (pEquipItemObj != null)
            {
                GameObject.DestroyImmediate(pEquipItemObj);
                GlobalData.UnLoadUnusedAssets();
            }
            EquipPos ePos = (EquipPos)bEquipPos;
            InitEquipItem(ePos);
            return;
        }
    }
    //-------------------------------------------------------------------------------
    private void OnChangeSkinnedMesh(ItemTemplate pItemTemplate, EquipPos ePos)
    {
        // Skips null templates, slots outside the array or empty, and inactive slots, so a hidden
        // backpack is never reskinned.
        if (pItemTemplate == null)
        {
            return;
        }
        if (m_DummyObject.Length <= (int)ePos || m_DummyObject[(int)ePos] == null)
        {
            return;
        }
        if (m_DummyObject[(int)ePos].active == false)
        {
            return;
        }
        if (pItemTemplate.m_Prefab == null)
        {
            pItemTemplate.LoadPrefab(pItemTemplate.m_szPrefabName);
        }
        GameObject pEquipItemObj = null;
        try
        {
            // Finds the first skinned renderer in a temporary instance of the prefab and in the
            // slot; only when both exist are bones re-sorted through m_BasicSMFInfo and the new
            // mesh and material copied.
            pEquipItemObj = (GameObject)Instantiate(pItemTemplate.m_Prefab);
            SkinnedMeshRenderer pNewSkinnedMeshRenderer = null;
            SkinnedMeshRenderer pOriSkinnedMeshRenderer = null;
            {
                Transform[] Childs = pEquipItemObj.GetComponentsInChildren<Transform>();
                foreach (Transform pChild in Childs)
                {
                    if (pChild.GetComponent<SkinnedMeshRenderer>() != null)
                    {
                        pNewSkinnedMeshRenderer = pChild.GetComponent<SkinnedMeshRenderer>();
                        break;
                    }
                }
            }
            {
                Transform[] Childs = m_DummyObject[(int)ePos].GetComponentsInChildren<Transform>();
                foreach (Transform pChild in Childs)
                {
                    if (pChild.GetComponent<SkinnedMeshRenderer>() != null)
                    {
                        pOriSkinnedMeshRenderer = pChild.GetComponent<SkinnedMeshRenderer>();
                        break;
                    }
                }
            }
            if (pNewSkinnedMeshRenderer != null && pOriSkinnedMeshRenderer != null)
            {
                // The slot object's own SkinnedMeshRenderer always receives the new mesh and
                // material; the child renderer found above receives them too only when
                // BoneReSorting reports a change.
                bool flagModify = SMRendererToGameObjectCopier.BoneReSorting(ref m_BasicSMFInfo[(int)ePos], m_DummyObject[(int)ePos], ref pEquipItemObj);
                m_DummyObject[(int)ePos].GetComponent<SkinnedMeshRenderer>().sharedMesh = pNewSkinnedMeshRenderer.sharedMesh;
                ((Renderer)m_DummyObject[(int)ePos].GetComponent<SkinnedMeshRenderer>()).sharedMaterial = pNewSkinnedMeshRenderer.sharedMaterial;
                if (flagModify)
                {
                    pOriSkinnedMeshRenderer.sharedMesh = pNewSkinnedMeshRenderer.sharedMesh;
                    ((Renderer)pOriSkinnedMeshRenderer).sharedMaterial = pNewSkinnedMeshRenderer.sharedMaterial;
                }
            }
            GameObject.DestroyImmediate(pEquipItemObj);

            // A body item also swaps the inner body slot using the prefab name with every Body
            // replaced by BodyIn. Example: X/Body_03 becomes X/BodyIn_03, loaded under
            // Object/TEST_CharacterObject/.
            if (ePos == EquipPos.BODY)
            {
                string szItemPath = pItemTemplate.m_szPrefabName.Replace("Body", "BodyIn");
                OnChangeSkinnedMesh(szItemPath, EquipPos.BODYIN);
            }
        }
        catch (System.Exception)
        {
            // On failure the instance is destroyed, unused assets unloaded, and the slot reset
            // through InitEquipItem(EquipPos).
            if (pEquipItemObj != null)
            {
                GameObject.DestroyImmediate(pEquipItemObj);
                GlobalData.UnLoadUnusedAssets();
            }
            InitEquipItem(ePos);
            return;
        }
    }
    //-------------------------------------------------------------------------------
    private void OnChangeSkinnedMesh(string szItemPath, EquipPos ePos)
    {
        // Loads by path under Object/TEST_CharacterObject/ instead of from a template and does not
        // check whether the slot is active; otherwise the mesh swap matches the template overload.
        if (m_DummyObject.Length <= (int)ePos || m_DummyObject[(int)ePos] == null)
        {
            return;
        }
        string szFolderPath = "Object/TEST_CharacterObject/";
        UnityEngine.Object pObject = AssetBundleModule.Load(szFolderPath + szItemPath);
        try
        {
            GameObject pEquipItemObj = (GameObject)Instantiate(pObject);
            SkinnedMeshRenderer pNewSkinnedMeshRenderer = null;
            SkinnedMeshRenderer pOriSkinnedMeshRenderer = null;
            {
                Transform[] Childs = pEquipItemObj.GetComponentsInChildren<Transform>();
                foreach (Transform pChild in Childs)
                {
                    if (pChild.GetComponent<SkinnedMeshRenderer>() != null)
                    {
                        pNewSkinnedMeshRenderer = pChild.GetComponent<SkinnedMeshRenderer>();
                        break;
                    }
                }
            }
            {
                Transform[] Childs = m_DummyObject[(int)ePos].GetComponentsInChildren<Transform>();
                foreach (Transform pChild in Childs)
                {
                    if (pChild.GetComponent<SkinnedMeshRenderer>() != null)
                    {
                        pOriSkinnedMeshRenderer = pChild.GetComponent<SkinnedMeshRenderer>();
                        break;
                    }
                }
            }
            if (pNewSkinnedMeshRenderer != null && pOriSkinnedMeshRenderer != null)
            {
                bool flagModify = SMRendererToGameObjectCopier.BoneReSorting(ref m_BasicSMFInfo[(int)ePos], m_DummyObject[(int)ePos], ref pEquipItemObj);
                m_DummyObject[(int)ePos].GetComponent<SkinnedMeshRenderer>().sharedMesh = pNewSkinnedMeshRenderer.sharedMesh;
                ((Renderer)m_DummyObject[(int)ePos].GetComponent<SkinnedMeshRenderer>()).sharedMaterial = pNewSkinnedMeshRenderer.sharedMaterial;
                if (flagModify)
                {
                    pOriSkinnedMeshRenderer.sharedMesh = pNewSkinnedMeshRenderer.sharedMesh;
                    ((Renderer)pOriSkinnedMeshRenderer).sharedMaterial = pNewSkinnedMeshRenderer.sharedMaterial;
                }
            }
            GameObject.DestroyImmediate(pEquipItemObj);
        }
        catch (System.Exception)
        {
            // A failure resets the slot through InitEquipItem(EquipPos); for BODYIN that maps to
            // PROTECTOR_IN, which changes nothing.
            InitEquipItem(ePos);
            return;
        }
    }
    //-------------------------------------------------------------------------------
    public bool CheckAttack(float fDelaTime)
    {
        // True at most once per 0.8 accumulated seconds, and only while the attacker exists with a
        // live ElderObject, a current animation exists that is ID 62 or not playing, and HP is
        // above 0; time accumulates only while all of these hold.
        if (_pAttacker == null || _pAttacker.GetComponent<ElderObject>().IsDie())
        {
            return false;
        }
        if (m_pAnimation.m_AnimationMgr.m_pCurAnimation == null)
        {
            return false;
        }
        if (m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID != 62
            && m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_flagPlaying)
        {
            return false;
        }
        if (m_wHp == 0)
        {
            return false;
        }
        // Example: starting from 0 with deltaTime 0.25, the sums are 0.25, 0.5, 0.75 and 1.0, so
        // the fourth call fires and resets the timer.
        m_fAttackTime += fDelaTime;
        if (m_fAttackTime > 0.8f)
        {
            m_fAttackTime = 0.0f;
            return true;
        }

        return false;
    }
    //-------------------------------------------------------------------------------
    public void OnStand()
    {
        if (m_flagBattleMode)
        {
            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_BATTLE_IDLE);
        }
        else
        {

            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_GENERAL_IDLE);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnAttack()
    {
        // Acts only while the map's battle result is 1 and this character is alive; the attack
        // itself is left to the animation manager.
        if (GlobalData.g_Map.m_bBattleResult != 1)
        {
            return;
        }
        if (IsDie())
        {
            return;
        }
        if (m_pAnimation != null && m_pAnimation.m_AnimationMgr!=null)
        {
            m_pAnimation.m_AnimationMgr.OnAttackProc();
        }
        
        
    }
    //-------------------------------------------------------------------------------
    public void OnDefend()
    {
        // Shows display code 38 at a horizontally jittered point 1.8 above the head base and plays
        // one of two sounds with even odds.
        m_pAnimation.m_AnimationMgr.OnDefend(0);
        Vector3 vHeadPos = m_vHeadPos;
        vHeadPos.x += UnityEngine.Random.Range(-0.15f, 0.15f);
        vHeadPos.y += 1.8f;
        vHeadPos.z += 0.01f;
        SingleTon.MyChar.m_NumberCountDisplay.Display(38, vHeadPos);
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            OnSoundPlay(130);
        }
        else
        {
            OnSoundPlay(131);
        }
        // Halving delays the next attack. Example: timer 0.6 drops to 0.3, so another 0.5 seconds
        // must pass before it exceeds 0.8, instead of 0.2.
        m_fAttackTime = m_fAttackTime / 2;
    }
    //-------------------------------------------------------------------------------
    public void OnAvoid()
    {
        // Like OnDefend with defend mode 1, display code 37, a larger z offset and one fixed
        // sound; the timer is halved the same way.
        m_pAnimation.m_AnimationMgr.OnDefend(1);
        Vector3 vHeadPos = m_vHeadPos;
        vHeadPos.x += UnityEngine.Random.Range(-0.15f, 0.15f);
        vHeadPos.y += 1.8f;
        vHeadPos.z += 0.1f;
        SingleTon.MyChar.m_NumberCountDisplay.Display(37, vHeadPos);
        OnSoundPlay(93);
        m_fAttackTime = m_fAttackTime / 2;
    }
    //-------------------------------------------------------------------------------
    public void OnDie()
    {
        // Zeroes the HP bar on the map's elder object when present, clears the weapon, plays the
        // death animation, numbers and two sounds, removes effects, hands this object to the map
        // for removal and resets the attack timer.
        if (GlobalData.g_Map.m_pElderObject != null)
        {
            GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>().OnChangeDisplayHpBar(0, m_wHpMax, false);
        }
        OnUnEquip(1);
        m_pAnimation.m_AnimationMgr.OnDie(0);
        Vector3 vHeadPos = m_vHeadPos;
        vHeadPos.y += 1.3f;
        vHeadPos.z -= 0.7f;
        SingleTon.MyChar.m_NumberCountDisplay.Display(42, vHeadPos);
        OnSoundPlay(132);
        OnSoundPlay(90);
        m_pEffectMgr.RemoveAll();
        GlobalData.g_Map.RemoveMapObject(2, gameObject, 2.0f);
        m_fAttackTime = 0;
    }
    //-------------------------------------------------------------------------------
    public bool OnHitted(ElderObject pAttacker, byte bAttackCount, out byte bResult)
    {
        // Returns true only when damage was applied. It returns false when the battle result is
        // not 1, either side is dead, the current animation cannot be interrupted (bResult 1), or
        // the hit is a miss (OnAvoid) or a defense (OnDefend).
        bResult = 0;
        if (GlobalData.g_Map.m_bBattleResult != 1)
        {
            return false;
        }
        if (pAttacker.IsDie())
        {
            return false;
        }
        if (IsDie())
        {
            return false;
        }
        bool flagMiss, flagDefense, flagCritical;
        ushort wDamage = GlobalData.OnElderAttack(pAttacker, this, bAttackCount, out flagMiss, out flagDefense, out flagCritical);

        // The focus bonus is applied and consumed before the interrupt, miss and defense checks,
        // so it is spent even when the hit is then rejected. Example: damage 15 becomes 30.
        if (pAttacker.m_flagFocusHit)
        {
            wDamage = (ushort)(wDamage * 2);
            pAttacker.m_flagFocusHit = false;
        }
        if (!m_pAnimation.m_AnimationMgr.CanInterruptAnimation())
        {
            bResult = 1;
            return false;
        }
        if (flagMiss)
        {
            OnAvoid();
            return false;
        }
        if (flagDefense)
        {
            OnDefend();
            return false;
        }
        byte bHitedType = 0;        
        // bAttackCount chooses sound and hit reaction type: 0 keeps type 0, 1 to 3 give type 1, 4
        // gives type 2; any other count plays no sound and keeps type 0.
        switch (bAttackCount)
        {
            case 0:
                OnSoundPlay(133);
                break;
            case 1:
            case 2:
            case 3:
                OnSoundPlay(134);
                bHitedType = 1;
                break;
            case 4:
                bHitedType = 2;
                OnSoundPlay(135);
                break;
        }
        // HP is floored at 1, so this path leaves the character alive. Example: HP 30 with damage
        // 45 leaves 1; damage 12 leaves 18. The damage is then reported through
        // SendCS_BT_ATTACK_REQ and the attacker's HP bar is updated.
        if (m_wHp <= wDamage)
        {
            m_wHp = 1;
        }
        else
        {
            m_wHp -= wDamage;
        }
        SingleTon.MyChar.SendCS_BT_ATTACK_REQ(1, SingleTon.MyChar.m_dwObjectID, 0, 2, wDamage);
        if (m_wHp <= 0)
        {
            pAttacker.OnChangeDisplayHpBar(0, m_wHpMax, false);
        }
        else
        {
            m_pAnimation.m_AnimationMgr.OnAttacked(bHitedType);
            pAttacker.OnChangeDisplayHpBar(m_wHp, m_wHpMax, false);
        }
        Vector3 vHeadPos = m_vHeadPos;
        vHeadPos.x -= 0.15f;
        if (wDamage > 10)
        {
            vHeadPos.x -= 0.08f;
        }
        else if (wDamage > 100)
        {
            vHeadPos.x -= 0.17f;
        }
        vHeadPos.y = m_vHeadPos.y + 1.5f;
        vHeadPos.z = m_vHeadPos.z + 0.3f;
        if (IsDie())
        {
            return true;
        }
        // Halved like in OnDefend and OnAvoid, so being hit also delays this character's next
        // attack.
        m_fAttackTime = m_fAttackTime / 2;

        Debug.Log(StringData.GetStringData(StringData.BrotherObject_39,m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID.ToString()));

        return true;
    }
    //-------------------------------------------------------------------------------
    public bool IsDie()
    {
        return m_wHp == 0 ? true : false;
    }
    //-------------------------------------------------------------------------------
    public void OnSoundPlay(ushort wID)
    {
        // Unknown IDs are ignored; known ones play only when the effect-volume option equals 1,
        // through a sound created by this character's manager.
        SoundTemplate pSoundTemplate = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(wID);
        if (pSoundTemplate != null)
        {
            if (SingleTon.MyChar.m_NewMyOption.m_bEnableEffectVolume != 1)
            {
                return;
            }

            RSSound pSound = m_pSoundMgr.CreateRSSound(pSoundTemplate);           
            pSound.OnPlay(0.6f, 1.0f);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnEffectPlay(ushort wID)
    {
        // Unknown IDs are ignored; known effects run for the template's own play time.
        EffectTemplate pEffectTemplate = GlobalData.g_EffectTemplateMgr.GetEffectTemplate(wID);
        if (pEffectTemplate != null)
        {
            RSEffect pEffect = m_pEffectMgr.CreateRSEffect(pEffectTemplate);
            pEffect.OnPlay(pEffectTemplate.GetPlayTime());
        }
    }
    //-------------------------------------------------------------------------------
    public void OnHitEvent()
    {
        if (IsDie())
        {
            return;
        }
        if (_pAttacker != null)
        {
            // The current animation ID picks the sound and the hit count passed to the attacker's
            // OnHitted. Example: clip 14 gives count 3, sound 124 and effect 2; clip 12 gives
            // count 2, sound 122 and effect 3; unlisted clips give count 1 and sound 30.
            byte bCount = 1;
            short nCurClipID = m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID;
            switch (nCurClipID)
            {
                case 10:
                    OnSoundPlay(120);
                    break;
                case 11:
                    OnSoundPlay(121);
                    break;
                case 12:
                    OnSoundPlay(122);
                    bCount = 2;
                    break;
                case 13:
                    bCount = 2;
                    OnSoundPlay(123);
                    break;
                case 14:
                    bCount = 3;
                    OnSoundPlay(124);
                    break;
                case 15:
                    bCount = 3;
                    OnSoundPlay(125);
                    break;
                case 17:
                    bCount = 2;
                    OnSoundPlay(128);
                    break;
                case 18:
                    bCount = 2;
                    OnSoundPlay(129);
                    break;
                case 20:
                    bCount = 4;
					OnSoundPlay(32);
                    break;
                case 19:
                    bCount = 2;
                    OnSoundPlay(126);
                    break;
                case 21:
                    bCount = 2;
                    OnSoundPlay(126);
                    break;
                default:
                    OnSoundPlay(30);
                    break;
            }
            // Effect 2 is used only for clips 14 and 15; every other clip uses effect 3.
            if (nCurClipID >= 14 && nCurClipID < 16)
            {
                OnEffectPlay(2);
            }
            else
            {
                OnEffectPlay(3);
            }
            _pAttacker.GetComponent<ElderObject>().OnHitted(this, bCount);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnHittedEvent()
    {
        OnEffectPlay(10);
        OnEffectPlay(11);
        OnEffectPlay(1);
    }
    //-------------------------------------------------------------------------------
    public void OnSkillEvent()
    {
        // Always hits the attacker with count 4, the same count that OnHitted maps to hit reaction
        // type 2.
        if (_pAttacker != null)
        {
            _pAttacker.GetComponent<ElderObject>().OnHitted(this, 4);
            OnSoundPlay(32);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnSelfChatting()
    {
        // Does not close any open bubble; it only waits for the 0.1-second accumulator.
        if (m_flagBrotherChatting)
        {
            return;
        }

        m_fLobbyRoomChatTime += Time.deltaTime;
        if (m_fLobbyRoomChatTime < 0.1f)
        {
            return;
        }

        m_fLobbyRoomChatTime = 0.0f;

        // The bubble object starts at the home position with zero scale, and its text comes from
        // SisterEmotionTalkTemplate for the current type with a random talk type 6 through 11,
        // since the integer Range(6, 12) excludes 12.
        GameObject pChatObject = new GameObject("Chat_" + Time.time);
        RSGuiPopupChat pRSGuiPopupChat = pChatObject.AddComponent<RSGuiPopupChat>();
        pChatObject.transform.position = m_vPos;
        pChatObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);

        string szChat = GlobalData.g_SisterEmotionTalkTemplate.GetString(BrotherType, (SisterEmotionTalkTemplate.eEmotionTalkType)UnityEngine.Random.Range(6, 12)); 

        pRSGuiPopupChat.SetUpInfo(gameObject, szChat,null);
    }
    //-------------------------------------------------------------------------------
    public void OnSelfChatting(string szChatting)
    {
        // Both branches close one open bubble first; with the chatting flag set, the new bubble is
        // told not to close itself.
        if (m_flagBrotherChatting)
        {
            OnCloseSelfChatting();
            
            GameObject pChatObject = new GameObject("Chat_" + Time.time);
            RSGuiPopupChat pRSGuiPopupChat = pChatObject.AddComponent<RSGuiPopupChat>();
            pChatObject.transform.position = m_vPos;
            pChatObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            pRSGuiPopupChat.SetUpInfo(gameObject, szChatting);
            pRSGuiPopupChat.m_flagSelfClose = false;
        }
        else
        {
            OnCloseSelfChatting();

            GameObject pChatObject = new GameObject("Chat_" + Time.time);
            RSGuiPopupChat pRSGuiPopupChat = pChatObject.AddComponent<RSGuiPopupChat>();
            pChatObject.transform.position = m_vPos;
            pChatObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            pRSGuiPopupChat.SetUpInfo(gameObject, szChatting);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnSelfChatting(string szChatting, Vector3 vPos)
    {
        // Skips while chatting or within 2 seconds of the previous positioned bubble; on success
        // it closes one open bubble and places the new one at vPos.
        if (m_flagBrotherChatting)
        {
            return;
        }

        if (m_fTime < 2.0f)
            return;

        OnCloseSelfChatting();

        GameObject pChatObject = new GameObject("Chat_" + Time.time);
        RSGuiPopupChat pRSGuiPopupChat = pChatObject.AddComponent<RSGuiPopupChat>();
        pChatObject.transform.position = vPos;
        pChatObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        pRSGuiPopupChat.SetUpInfo(gameObject, szChatting); //말풍선UI

        // The bubble's screen rect moves to x 150, y 350 while animation ID 100 is current,
        // otherwise only y changes to 250. Zeroing m_fTime starts the next 2-second wait.
        Rect ChatRect = pRSGuiPopupChat.m_Rect;
        if (m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID == 100)
        {
            ChatRect.x = 150.0f;
            ChatRect.y = 350.0f;
        }
        else
        {
            ChatRect.y = 250.0f;
        }
        pRSGuiPopupChat.m_Rect = ChatRect;


        m_fTime = 0;
    }
    //-------------------------------------------------------------------------------
    public void OnCloseSelfChatting()
    {
        // FindObjectOfType returns one active bubble anywhere in the scene, not necessarily this
        // character's, so each call removes at most one; Destroy takes effect after the current
        // frame.
        RSGuiPopupChat pPopupChat = FindObjectOfType(typeof(RSGuiPopupChat)) as RSGuiPopupChat;
        if (pPopupChat != null)
        {
            Destroy(pPopupChat.gameObject);
        }
    }
    //-------------------------------------------------------------------------------
    public void OnBattleAI(float fDeltaTime)
    {
        // Before the battle starts it waits for a map battle result above 0, then latches the
        // start flag and primes the timer at 1.0 so the first CheckAttack can fire immediately;
        // OnAttack still requires the result to be 1.
        if (m_flagBattleStart)
        {            
            if (CheckAttack(fDeltaTime))
            {
                OnAttack();
            }
        }        
        else
        {
            if (GlobalData.g_Map.m_bBattleResult > 0)
            {
                m_flagBattleStart = true;
                m_fAttackTime = 1.0f;
            }
        }
    }
    //-------------------------------------------------------------------------------
    public void OnEmotionAI(float fDeltaTime)
    {
        // When standing: in UI mode 0 the parameterless OnSelfChatting is attempted, then tutorial
        // mode plays a basic idle, otherwise a coin flip from Range(0, 2) picks the random lobby
        // emotion or OnHappyEmotion.
        if (m_flagBrotherChatting)
            return;

        if (m_pAnimation.IsStand())
        {
            if (SingleTon.MyChar.m_pInfoMain != null && SingleTon.MyChar.m_pInfoMain.m_pUI != null && SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == 0)
            {
                OnSelfChatting();
            }
            if (SingleTon.MyChar.m_flagTutorialMode)
            {
                OnBasicEmotion();
            }
            else
            {
                
                byte bBody = (byte)UnityEngine.Random.Range(0, 2);
                switch (bBody)
                {
                    case 0:
                        OnLobbyRandomEmotion();
                        break;
                    case 1:
                        OnHappyEmotion();
                        break;
                    default:
                        OnLobbyRandomEmotion();
                        break;
                }
            }
        }
    }
    //-------------------------------------------------------------------------------
    public void OnRecoverPosition()
    {
        // Stops walking and restores the home position and rotation.
        m_flagMove = false;
        m_flagRun = false;
        gameObject.transform.position = m_vPos;
        gameObject.transform.rotation = m_qRot;
    }
    //-------------------------------------------------------------------------------
    public void OnSetMove()
    {
        m_flagMove = true;
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnHappyEmotion()
    {
        // Half the time it reacts to the brother's m_wHappy: below 40 ANGRY, 40 to 79 SULK, 80 to
        // 139 SIGHED_DEEPLY, 140 or more falls through to OnLobbyRandomEmotion. Example: happiness
        // 100 plays SIGHED_DEEPLY. The other half goes straight to OnLobbyRandomEmotion.
        byte b = (byte)UnityEngine.Random.Range(0, 2);
        if (b == 0)
        {
            ushort wHappy = _pBrother.m_BrotherInfo.m_wHappy;
            if (wHappy < 40)
            {
                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_ANGRY);
            }
            else if (wHappy < 80)
            {
                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_SULK);
            }
            else if (wHappy < 140)
            {
                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_SIGHED_DEEPLY);
            }
            else
            {
                OnLobbyRandomEmotion();
            }
        }
        else
        {
            OnLobbyRandomEmotion();
        }
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnBasicEmotion()
    {
        // Needs the shared brother info. Angel and devil characters play their own random idle two
        // times in three and the plain idle otherwise; eADT_None always plays the plain idle.
        if (SingleTon.Brother.m_BrotherInfo != null)
        {
            switch (BrotherType)
            {
                case eAngelDevilType.eADT_None:
                    {
                        m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_GENERAL_IDLE);
                    }
                    break;
                case eAngelDevilType.eADT_Angel:
                    {
                        byte b = (byte)UnityEngine.Random.Range(0, 3);
                        if (b == 0)
                        {
                            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_GENERAL_IDLE);
                        }
                        else
                        {
                            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_GENERAL_IDLE_RANDOM_00);
                        }
                    }
                    break;
                case eAngelDevilType.eADT_Devil:
                    {
                        byte b = (byte)UnityEngine.Random.Range(0, 3);
                        if (b == 0)
                        {
                            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_GENERAL_IDLE);
                        }
                        else
                        {
                            m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_GENERAL_IDLE_RANDOM_01);
                        }
                    }
                    break;
            }
        }
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnLobbyRandomEmotion()
    {
        // Range(0, 7) gives seven outcomes: 0 plays BYEBYE and 1 plays HEREIAM, one in seven each,
        // and the other five fall through to OnBasicEmotion.
        byte iRandom = (byte)UnityEngine.Random.Range(0, 7);
        switch (iRandom)
        {
            case 0:
                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_BYEBYE);
                break;
            case 1:
                m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_HEREIAM);
                break;
            default:
                OnBasicEmotion();
                break;
        }
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnThankYou()
    {
        m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_THANKYOU);
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnLoveYou()
    {
        m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_SHY);
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnHi()
    {
        m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_WELCOME);
        // The greeting goes through the single-string overload, which closes one open bubble
        // before showing it.
        OnSelfChatting(StringData.GetStringData(StringData.BrotherObject_21));
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnSayYes()
    {
        m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_NOD);
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnSayNo()
    {
        m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_NO_00);
    }
    //---------------------------------------------------------------------------------------------------------------
    public void OnTouchRotate(byte bBodyPos)
    {
        // Body positions up to 4 turn 45 degrees one way about the local Y axis; higher positions
        // turn 45 degrees the other way.
        Vector3 dirAngle = new Vector3(0.0f, 1.0f, 0.0f);
        if (bBodyPos <= 4)
        {
            gameObject.transform.Rotate(dirAngle, 45f);
        }
        else
        {
            gameObject.transform.Rotate(dirAngle, -45f);
        }
    }
}

/*
 * Test harness for dressing a character. Awake loads XML data and resolves the template for
 * character type 1, building one from a test prefab if the manager has none. It then instantiates
 * that template, takes its BrotherObject component and sets up power and default equipment. OnGUI
 * draws one row per part, each with "<" and ">" buttons, plus two text fields that name item sets.
 * "<" applies the left set and ">" the right. ChangeElement instantiates a temporary copy of the
 * chosen part, moves its mesh and materials onto the character's matching dummy slot, and then
 * destroys the copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// BrotherObject Test 용 클래스
/// </summary>
class BrotherObjectTest : FCBaseMonoBehaviour
{
    const float fadeLength = 0.6f;

    /// <summary>
    /// GUILayout widths in pixels for the label box and the two arrow buttons; one row is 20 + 80 +
    /// 20 = 120, which fits inside the 128-wide area drawn in OnGUI.
    /// </summary>
    const int typeWidth = 80;
    const int buttonWidth = 20;

    public CharTemplate m_pCharTemplate;
    
    /// <summary>
    /// Item-set folder names: the "&lt;" buttons use m_szLeft and the "&gt;" buttons use m_szRight,
    /// and both can be edited live in the text fields.
    /// </summary>
    string      m_szLeft = "Ga_02";
    string      m_szRight = "Ga_03";

    /// <summary>
    /// Set in Awake from the instantiated template prefab; ChangeElement does nothing while it is
    /// null.
    /// </summary>
    BrotherObject    m_pBrotherObject;

    static Dictionary<string, int> s_CategoryTable;

    protected override void Awake()
    {
		// The XML loader is run before the template lookup below, and the local reference is
		// dropped right after.
		CRSXmlDataLoader loader = new CRSXmlDataLoader();
        loader.Start();
        loader = null;

        // 테스트용
        if (m_pCharTemplate == null)
        {
            // Used only when no template was assigned in the Inspector: type ID 1 is looked up
            // first, and if the manager has none, a template is built on the spot from the
            // string-table name and talk text and the test Sister prefab.
            ushort       wCharTypeID = 1;
            string      szCharName = StringData.GetStringData(StringData.UIBrotherStatus_50);
            string      szTalk;

            szTalk = StringData.GetStringData(StringData.BrotherObjectTest_0);
            CharTemplate pTemplate = GlobalData.g_CharTemplateMgr.GetCharTemplate(wCharTypeID);
            if (pTemplate == null)
            {
                pTemplate = new CharTemplate();
                pTemplate.SetUpInfo(wCharTypeID, 1, 1, szCharName, szTalk);
                pTemplate.LoadPrefab("Object/TEST_CharacterObject/Prefab/Sister");
            }
            m_pCharTemplate = pTemplate;
        }
       
		if(m_pCharTemplate == null)
			return;

        bool bPrefabExit = m_pCharTemplate.m_Prefab != null;
		// The instance is cast to GameObject and must carry a BrotherObject component, because the
		// following lines dereference it without a check.
		Object characterobject = (Object)UnityEngine.Object.Instantiate(m_pCharTemplate.m_Prefab);
		GlobalData.UnLoadUnusedAssets();

		GameObject bgameObject = characterobject as GameObject;
		m_pBrotherObject	    = bgameObject.GetComponent<BrotherObject>();
		m_pBrotherObject.name = "BrotherObject";
		m_pBrotherObject.gameObject.layer = LayerMask.NameToLayer("OBJECT");
	    
        m_pBrotherObject.SetPower((ushort) 1, (ushort) 10, (ushort) 20, (ushort) 30, (ushort) 40, (ushort) 50, (ushort) 60, (ushort) 70);

        m_pBrotherObject.OnSetupEquipItem(null);
        // The set-item list starts empty, and the three test prefabs are loaded once here and kept
        // in fields.
        _arSetItem = new List<string>();               
        m_PrefabSet_test    = AssetBundleModule.Load("Object/TEST_CharacterObject/Basic/Bip01");
        m_PrefabSet_01      = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/Ga_01");
        m_PrefabSet_02      = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/Ga_02");
    }

    public List<string> _arSetItem;
    Object m_PrefabSet_test;

    Object m_PrefabSet_01;
    Object m_PrefabSet_02;
    void OnGUI()
    {
        // Nothing is drawn while the player character's GUI visibility check fails.
        if (!SingleTon.MyChar.CheckGUIVisible())
        {
            return;
        }
     
        // Only Repaint, MouseDown, MouseUp, KeyDown and Layout get through. Layout and Repaint are
        // both kept so that GUILayout sees the same controls in each pass, and events such as
        // MouseDrag or ScrollWheel return early.
        EventType ET = Event.current.type;
        if (ET != EventType.Repaint && ET != EventType.MouseDown && ET != EventType.MouseUp && ET != EventType.KeyDown && ET != EventType.Layout)
        {
            return;
        }
        
        // GUI.enabled is shared global GUI state, so it is forced on to keep the buttons clickable
        // whatever earlier GUI code set.
        GUI.enabled = true;
        GUILayout.BeginArea(new Rect(10, 10, 128, 500));
        {
            // The first argument becomes the switch key in ChangeElement, so it must match one of
            // the case labels there exactly; the animation argument is passed through as null.
            AddCategory("Hair", "Hair", null);
            AddCategory("Body", "Body", null);
            AddCategory("InBody", "InBody", null);
            AddCategory("BackPack", "BackPack", null);
            AddCategory("Weapon", "Weapon", null);

 
            // The text fields are re-read every frame, and a new set name takes effect on the next
            // button press.
            m_szLeft = GUILayout.TextField(m_szLeft);
            m_szRight = GUILayout.TextField(m_szRight);

        }
        GUILayout.EndArea();
    }

    void AddCategory(string category, string displayName, string anim)
    {
 		GUILayout.BeginHorizontal();
        // GUILayout.Button returns true only in the event where the click completes, so
        // ChangeElement runs inside OnGUI at most once per click.
        if (GUILayout.Button("<", GUILayout.Width(buttonWidth)))
		{
			ChangeElement(category, false, anim);
        }
        GUILayout.Box(displayName, GUILayout.Width(typeWidth));
        if (GUILayout.Button(">", GUILayout.Width(buttonWidth)))
        {
			ChangeElement(category, true, anim);
        }
		GUILayout.EndHorizontal(); 
	}

    /// <summary>
    /// The next flag picks the set name, and the category picks the part subfolder. For example,
    /// "&gt;" on Hair with m_szRight "Ga_03" loads
    /// "Object/TEST_CharacterObject/Prefab/ItemSet/Ga_03/Hair". A category with no matching case
    /// changes nothing.
    /// </summary>
    void ChangeElement(string catagory, bool next, string anim)
    {
        string szTemp = m_szLeft;
        if (next)
        {
            szTemp = m_szRight;
        }

        bool bEquip = false;


        if (m_pBrotherObject != null)
        {
            switch (catagory)
            {
                case "Hair":
                    {
                        // A temporary copy is instantiated so that its renderer can be searched;
                        // it is destroyed at the end of the case.
                        Object _model_Body_Left = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/ItemSet/" + szTemp + "/Hair");
                        GameObject ogTemp = (GameObject)(Object)GameObject.Instantiate(_model_Body_Left);

                        SkinnedMeshRenderer dSMR = m_pBrotherObject.m_DummyObject[2].GetComponent<SkinnedMeshRenderer>();

                        SkinnedMeshRenderer sSMR = null;
                        // GetComponentsInChildren includes the root itself. The first transform
                        // found with a SkinnedMeshRenderer is used, and any later ones are
                        // ignored.
                        Transform[] tf_test = ogTemp.GetComponentsInChildren<Transform>();
                        foreach (Transform item in tf_test)
                        {
                            if (item.GetComponent<SkinnedMeshRenderer>() != null)
                            {
                                sSMR = item.GetComponent<SkinnedMeshRenderer>();
                                break;
                            }
                        }


                        if (sSMR != null)
                        {
                            bool bTestee = false;

                            if (m_pBrotherObject != null)
                            {
                                // The re-sort takes the slot's basic info and the prefab copy by
                                // ref together with the dummy object, and its bool result decides
                                // whether the animation is restarted below.
                                bTestee = SMRendererToGameObjectCopier.BoneReSorting
                                    (ref m_pBrotherObject.m_BasicSMFInfo[(int)EquipPos.HAIR], m_pBrotherObject.m_DummyObject[(int)EquipPos.HAIR], ref ogTemp);
                            }
                            if (!bEquip)
                            {
                                bEquip = true;
                            }
                            // Assigning shared references points the dummy renderer at the loaded
                            // asset's mesh and material rather than at the instance, so destroying
                            // the temporary copy afterwards leaves them in place.
                            dSMR.sharedMesh = sSMR.sharedMesh;
                            dSMR.sharedMaterial = sSMR.sharedMaterial;

                            // 본을 리소팅인데.
                            // 리소팅을 한 본을
                            // 애니메이션이 못 따라 가는거 같아서 넣었음.
                            // 리프레쉬 시키는 거임.
                            // 별로 문제는 될 것이 없음.ㅇㅋ
                            if (bTestee == true)
                            {
                                // Play() with no clip name restarts the default animation from the
                                // beginning, after Stop() has reset it.
                                m_pBrotherObject.animation.Stop();
                                m_pBrotherObject.animation.Play();
                            }

                        }

                        // DestroyImmediate removes the clone within this same GUI event, so no
                        // extra copy stays in the scene or builds up with repeated clicks.
                        Object.DestroyImmediate(ogTemp);

                        break;
                    }
                case "Body":
                    {
                                          

                        Object _model_Body_Left = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/ItemSet/" + szTemp + "/Body");
                        GameObject ogTemp = (GameObject)(Object)GameObject.Instantiate(_model_Body_Left);

                        // The Body part follows the same pattern as Hair, except that the
                        // animation is restarted whenever a skinned renderer is found, whatever
                        // the re-sort returns.
                        SkinnedMeshRenderer dSMR = m_pBrotherObject.m_DummyObject[4].GetComponent<SkinnedMeshRenderer>();

                        SkinnedMeshRenderer sSMR = null;
                        Transform[] tf_test = ogTemp.GetComponentsInChildren<Transform>();
                        foreach (Transform item in tf_test)
                        {
                            if (item.GetComponent<SkinnedMeshRenderer>() != null)
                            {
                                sSMR = item.GetComponent<SkinnedMeshRenderer>();
                                break;
                            }
                        }

                        if (sSMR != null)
                        {
                            if (m_pBrotherObject != null)
                            {
                                bool bTestee = SMRendererToGameObjectCopier.BoneReSorting
                                                        (ref m_pBrotherObject.m_BasicSMFInfo[(int)EquipPos.BODY], m_pBrotherObject.m_DummyObject[(int)EquipPos.BODY], ref ogTemp);
                            }
                            if (!bEquip)
                            {
                                bEquip = true;
                            }
                            dSMR.sharedMesh = sSMR.sharedMesh;
                            dSMR.sharedMaterial = sSMR.sharedMaterial;

                            // 본을 리소팅인데.
                            // 리소팅을 한 본을
                            // 애니메이션이 못 따라 가는거 같아서 넣었음.
                            // 리프레쉬 시키는 거임.
                            // 별로 문제는 될 것이 없음.ㅇㅋ
                            m_pBrotherObject.animation.Stop();
                            m_pBrotherObject.animation.Play();
                        }

                        Object.DestroyImmediate(ogTemp);

                        break;
                    }
                case "InBody":
                    {
                        // The asset subfolder is "BodyIn" even though the GUI category is
                        // "InBody", so the label and the path name differ.
                        Object _model_Body_Left = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/ItemSet/" + szTemp + "/BodyIn");
                        GameObject ogTemp = (GameObject)(Object)GameObject.Instantiate(_model_Body_Left);

                        SkinnedMeshRenderer dSMR = m_pBrotherObject.m_DummyObject[6].GetComponent<SkinnedMeshRenderer>();

                        SkinnedMeshRenderer sSMR = null;
                        Transform[] tf_test = ogTemp.GetComponentsInChildren<Transform>();
                        foreach (Transform item in tf_test)
                        {
                            if (item.GetComponent<SkinnedMeshRenderer>() != null)
                            {
                                sSMR = item.GetComponent<SkinnedMeshRenderer>();
                                break;
                            }
                        }

                        if (sSMR != null)
                        {

                            bool bTestee = false;

                            if (m_pBrotherObject != null)
                            {
                                bTestee = SMRendererToGameObjectCopier.BoneReSorting
                                    (ref m_pBrotherObject.m_BasicSMFInfo[(int)EquipPos.BODYIN], m_pBrotherObject.m_DummyObject[(int)EquipPos.BODYIN], ref ogTemp);
                            }
                            if (!bEquip)
                            {
                                bEquip = true;
                            }
                            dSMR.sharedMesh = sSMR.sharedMesh;
                            dSMR.sharedMaterial = sSMR.sharedMaterial;

                            // 본을 리소팅인데.
                            // 리소팅을 한 본을
                            // 애니메이션이 못 따라 가는거 같아서 넣었음.
                            // 리프레쉬 시키는 거임.
                            // 별로 문제는 될 것이 없음.ㅇㅋ
                            if (bTestee == true)
                            {
                                m_pBrotherObject.animation.Stop();
                                m_pBrotherObject.animation.Play();
                            }

                        }

                        Object.DestroyImmediate(ogTemp);

                        break;
                    }
                case "BackPack":
                    {
                        // BackPack works like Hair: re-sort the bones, copy the mesh and material,
                        // and restart the animation only when the re-sort reports true.
                        Object _model_Body_Left = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/ItemSet/" + szTemp + "/BackPack");
                        GameObject ogTemp = (GameObject)(Object)GameObject.Instantiate(_model_Body_Left);

                        SkinnedMeshRenderer dSMR = m_pBrotherObject.m_DummyObject[5].GetComponent<SkinnedMeshRenderer>();

                        SkinnedMeshRenderer sSMR = null;
                        Transform[] tf_test = ogTemp.GetComponentsInChildren<Transform>();
                        foreach (Transform item in tf_test)
                        {
                            if (item.GetComponent<SkinnedMeshRenderer>() != null)
                            {
                                sSMR = item.GetComponent<SkinnedMeshRenderer>();
                                break;
                            }
                        }


                        if (sSMR != null)
                        {
                            bool bTestee = false;

                            if (m_pBrotherObject != null)
                            {
                                bTestee = SMRendererToGameObjectCopier.BoneReSorting
                                    (ref m_pBrotherObject.m_BasicSMFInfo[(int)EquipPos.BACKPACK], m_pBrotherObject.m_DummyObject[(int)EquipPos.BACKPACK], ref ogTemp);
                            }
                            if (!bEquip)
                            {
                                bEquip = true;
                            }

                            dSMR.sharedMesh = sSMR.sharedMesh;
                            dSMR.sharedMaterial = sSMR.sharedMaterial;

                            // 본을 리소팅인데.
                            // 리소팅을 한 본을
                            // 애니메이션이 못 따라 가는거 같아서 넣었음.
                            // 리프레쉬 시키는 거임.
                            // 별로 문제는 될 것이 없음.ㅇㅋ
                            if (bTestee == true)
                            {
                                m_pBrotherObject.animation.Stop();
                                m_pBrotherObject.animation.Play();
                            }

                        }

                        Object.DestroyImmediate(ogTemp);

                        break;
                    }
                case "Weapon":
                    {
                        // Weapons use a plain MeshFilter and MeshRenderer instead of a skinned
                        // renderer, so there is no bone re-sort and no animation restart.
                        Object _model_Body_Left = AssetBundleModule.Load("Object/TEST_CharacterObject/Prefab/ItemSet/" + szTemp + "/Weapon");
                        GameObject ogTemp = (GameObject)(Object)GameObject.Instantiate(_model_Body_Left);

                        if (_model_Body_Left != null)
                        {
                            Transform[] tf_test = ogTemp.GetComponentsInChildren<Transform>();

                            MeshFilter sMeshFilter = null;
                            MeshRenderer sMeshRederer = null;

                            // The filter and the renderer are searched in two separate passes, so
                            // each is the first of its kind in the hierarchy and they may come
                            // from different children.
                            foreach (Transform item in tf_test)
                            {
                                if (item.GetComponent<MeshFilter>() != null)
                                {
                                    sMeshFilter = item.GetComponent<MeshFilter>();
                                    break;
                                }
                            }

                            foreach (Transform item in tf_test)
                            {
                                if (item.GetComponent<MeshRenderer>() != null)
                                {
                                    sMeshRederer = item.GetComponent<MeshRenderer>();
                                    break;
                                }
                            }


                            MeshFilter dMeshFilter = m_pBrotherObject.m_DummyObject[(int)EquipPos.WEAPON_R].GetComponent<MeshFilter>();
                            MeshRenderer dMeshRenderer = m_pBrotherObject.m_DummyObject[(int)EquipPos.WEAPON_R].GetComponent<MeshRenderer>();
                            // The mesh is replaced only when both filters exist and the mesh
                            // actually differs; the right-hand weapon slot is the one that is
                            // always used.
                            if (dMeshFilter != null && sMeshFilter != null && dMeshFilter.sharedMesh != sMeshFilter.sharedMesh)
                            {
                                dMeshFilter.sharedMesh = sMeshFilter.sharedMesh;
                            }

                            if (dMeshRenderer != null && sMeshRederer != null && dMeshRenderer.sharedMaterials != sMeshRederer.sharedMaterials)
                            {
                                // The whole material array is copied, so a weapon with several
                                // materials keeps all of them.
                                dMeshRenderer.sharedMaterials = sMeshRederer.sharedMaterials;
                            }
                        }

                        Object.DestroyImmediate(ogTemp);

                        break;
                    }
            }
        }
    }
}

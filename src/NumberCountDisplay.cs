/*
 * Loads a fixed set of atlas sprites and effect prefabs once, then spawns short-lived objects that
 * show numbers and battle words at world positions. Every Display overload returns early until
 * OnLoadResouce has run. The numeric overloads split the value into decimal digits and spawn one
 * NumberCount prefab per digit, spaced 0.17 apart along x. The word overloads pick a prefab by
 * sprite slot, swap its material to that sprite and schedule its destruction. Spawned objects then
 * run on their own: NumberCount objects end by lifetime, the rest by the Destroy delay.
 */
using UnityEngine;

public class NumberCountDisplay
{
    /// <summary>
    /// Sprite slots by code: 0-9 digits, 30-35 signs, 36-40 and 42-43 words; every other slot stays
    /// null.
    /// </summary>
    public VALRERENSprite[] m_NumberTexture;
    /// <summary>
    /// Set only at the end of OnLoadResouce; it gates every Display call and stops loading from
    /// running twice.
    /// </summary>
    public bool m_flagLoad;
    public GameObject m_pPrefab;
    public GameObject m_pPrefabDisplay;
    public GameObject m_pPrefabVictory;
    public GameObject m_pPrefabLose;
    public GameObject m_pPrefabMiss;
    public GameObject m_pPrefabCombo;

    public NumberCountDisplay()
    {
        m_flagLoad = false;
        m_NumberTexture = new VALRERENSprite[44];
        m_pPrefab = null;
        m_pPrefabDisplay = null;
        m_pPrefabVictory = null;
        m_pPrefabLose = null;
        m_pPrefabMiss = null;
        m_pPrefabCombo = null;
    }

    /// <summary>
    /// A second call returns at once because m_flagLoad is already true. All sprites come from the
    /// same atlas.
    /// </summary>
    public void OnLoadResouce()
    {
        if (m_flagLoad) return;

        string strPath = string.Empty;
        for (int i = 0; i <= 9; ++i)
        {
            m_NumberTexture[i] = VALRERENAtlasManager.Instance.getVALRERENSprite("R_Number_" + i, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        }
        m_NumberTexture[30] = VALRERENAtlasManager.Instance.getVALRERENSprite("R_Minus", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[31] = VALRERENAtlasManager.Instance.getVALRERENSprite("R_Plus", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[32] = VALRERENAtlasManager.Instance.getVALRERENSprite("G_Minus", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[33] = VALRERENAtlasManager.Instance.getVALRERENSprite("G_Plus", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[34] = VALRERENAtlasManager.Instance.getVALRERENSprite("B_Minus", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[35] = VALRERENAtlasManager.Instance.getVALRERENSprite("B_Plus", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        
        m_NumberTexture[36] = VALRERENAtlasManager.Instance.getVALRERENSprite("Hit", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[37] = VALRERENAtlasManager.Instance.getVALRERENSprite("Miss", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[38] = VALRERENAtlasManager.Instance.getVALRERENSprite("Block", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[39] = VALRERENAtlasManager.Instance.getVALRERENSprite("Critical", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[40] = VALRERENAtlasManager.Instance.getVALRERENSprite("Combo", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[42] = VALRERENAtlasManager.Instance.getVALRERENSprite("Victory", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_NumberTexture[43] = VALRERENAtlasManager.Instance.getVALRERENSprite("Lose", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pPrefab = (GameObject)AssetBundleModule.Load("Effect/Prefab/NumberCount", typeof(GameObject));
        m_pPrefabDisplay = (GameObject)AssetBundleModule.Load("Effect/Prefab/BattleDisplay", typeof(GameObject));
        m_pPrefabVictory = (GameObject)AssetBundleModule.Load("Effect/Prefab/victory", typeof(GameObject));
        m_pPrefabLose = (GameObject)AssetBundleModule.Load("Effect/Prefab/Lose", typeof(GameObject));
        m_pPrefabMiss = (GameObject)AssetBundleModule.Load("Effect/Prefab/Miss", typeof(GameObject));
        m_pPrefabCombo = (GameObject)AssetBundleModule.Load("Effect/Prefab/Combo", typeof(GameObject));

        m_flagLoad = true;
    }

    /// <summary>
    /// Shows a number of at most three digits, with a sign sprite in front unless flagPlus is set.
    /// Only bRGB 0 passes the check below, so the sign is slot 30 and the digits use slots 0-9.
    /// SetUp is not called on the spawned NumberCount objects, so their Start applies its defaults:
    /// rising upward for 0.65 scaled seconds.
    /// </summary>
    public void Display(byte bRGB, short wNumber, Vector3 vPos, bool flagPlus)
    {
        if (!m_flagLoad) return;

        if (bRGB > 0) return;

        // The switch below has place values only up to 100, so a fourth digit would not be split.
        if (wNumber >= 1000) return;
        string strValue = wNumber.ToString();
        byte[] pValue = new byte[strValue.Length];

        int wnum = wNumber;
        // Digits come from the most significant place first: 472 gives 472/100 = 4 remainder 72,
        // then 72/10 = 7 remainder 2, and the last place takes the remainder 2, so pValue is
        // {4,7,2}.
        for (int i = 0; i < strValue.Length; ++i)
        {
            int wScale = 0;
            switch (strValue.Length - i)
            {
                case 1:
                    wScale = 0;
                    break;
                case 2:
                    wScale = 10;
                    break;
                case 3:
                    wScale = 100;
                    break;
            }
            if (wScale == 0)
            {
                pValue[i] = (byte)wnum;
            }
            else
            {
                byte bn = (byte)(wnum / wScale);
                pValue[i] = bn;
                wnum = wnum % wScale;
            }
        }
        // The sign sits at vPos itself, and the digits start one digit width to its right whether
        // or not the sign is drawn.
        if (!flagPlus)
        {
            GameObject prefab0 = (GameObject)GameObject.Instantiate(m_pPrefab);
            prefab0.transform.position = vPos;
            // The texture is assigned before Start runs on the new object, so Start is the one
            // that applies it.
            prefab0.GetComponent<NumberCount>().m_CountTexture = m_NumberTexture[(30 + (bRGB * 2))];
            prefab0.GetComponent<NumberCount>().m_flagBillboard = false;
        }

        Vector3 vPos2 = vPos;
        // The gap after the sign is 0.17, one digit width.
        vPos2.x += 0.17f;
        // Digit i goes at vPos.x + 0.17 + i * 0.17: for 472 at x 0, the digits land at 0.17, 0.34
        // and 0.51.
        for (byte i = 0; i < pValue.Length; ++i)
        {
            GameObject prefab = (GameObject)GameObject.Instantiate(m_pPrefab);
            if (prefab != null)
            {
                Vector3 vTemp = vPos2;
                vTemp.x = vPos2.x + i * 0.17f;
                prefab.transform.position = vTemp;
                byte bValue = pValue[i];
                prefab.GetComponent<NumberCount>().m_CountTexture = m_NumberTexture[bRGB * 10 + bValue];
                prefab.GetComponent<NumberCount>().m_flagBillboard = false;
            }
        }
    }
    /// <summary>
    /// Shows up to four digits with no sign and a movement code chosen by the caller. Each digit
    /// goes through SetUp, which marks it loaded, so Start keeps the 0.7 lifetime, speed 1 and
    /// bMoveType instead of its defaults.
    /// </summary>
    public void Display(byte bRGB, short wNumber, Vector3 vPos, byte bMoveType)
    {
        if (!m_flagLoad) return;

        if (bRGB > 0) return;

        if (wNumber >= 10000) return;
        string strValue = wNumber.ToString();
        byte[] pValue = new byte[strValue.Length];

        int wnum = wNumber;
        // Same place-value split as above, with a thousands case added: 2048 yields {2,0,4,8}.
        for (int i = 0; i < strValue.Length; ++i)
        {
            int wScale = 0;
            switch (strValue.Length - i)
            {
                case 1:
                    wScale = 0;
                    break;
                case 2:
                    wScale = 10;
                    break;
                case 3:
                    wScale = 100;
                    break;
                case 4:
                    wScale = 1000;
                    break;
            }
            if (wScale == 0)
            {
                pValue[i] = (byte)wnum;
            }
            else
            {
                byte bn = (byte)(wnum / wScale);
                pValue[i] = bn;
                wnum = wnum % wScale;
            }
        }


        for (byte i = 0; i < pValue.Length; ++i)
        {
            GameObject prefab = (GameObject)GameObject.Instantiate(m_pPrefab);
            if (prefab != null)
            {
                Vector3 vTemp = vPos;
                // With no sign to leave room for, the digits start at vPos.x itself.
                vTemp.x = vPos.x + i * 0.17f;
                prefab.transform.position = vTemp;
                byte bValue = pValue[i];
                prefab.GetComponent<NumberCount>().SetUp(false, 0.7f, bMoveType, 1.0f, m_NumberTexture[bRGB * 10 + bValue]);
                prefab.GetComponent<NumberCount>().m_flagBillboard = false;
            }
        }
    }

    /// <summary>
    /// Moves the object to local height 1.4 and depth -1 while keeping its local x, then scales it
    /// to twice the width with a z scale of zero.
    /// </summary>
    public void DisplayScale(ref GameObject pGameObject)
    {
            Vector3 vScale;
            vScale = new Vector3();
            vScale.x = pGameObject.transform.localPosition.x;
            vScale.y = 1.4f;
            vScale.z = -1.0f;
            pGameObject.transform.localPosition = vScale;
            pGameObject.transform.localScale = new Vector3(2.0f, 1.0f, 0.0f);
    }

    /// <summary>
    /// Shows one word or sprite by slot index. Critical and Combo reuse the Combo prefab and are
    /// moved to vPos; Victory, Lose, Miss and Block keep the prefab's own position. Any other slot
    /// goes through the BattleDisplay prefab's NumberCount with movement code 0, so it stays still
    /// and removes itself after 0.7 scaled seconds.
    /// </summary>
    public void Display(byte bIndex, Vector3 vPos)
    {
        if( !m_flagLoad)
            return;
        // Slots 0 to 43 pass. Empty slots such as 10-29 reach the final branch with a null sprite,
        // which NumberCount.Start leaves unapplied.
        if( bIndex >= m_NumberTexture.Length)
            return;

        GameObject prefab = null;
        if( bIndex == 39)			//Critical
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabCombo);
            if( prefab != null)
            {
                SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
                prefab.transform.position = vPos;

                // Removes the object 0.7 seconds after it spawns, the same span as the lifetime
                // used in the final branch.
                GameObject.Destroy(prefab, 0.7f);
            }
        } else if( bIndex == 40)	//Combo
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabCombo);
            if( prefab != null)
            {
                SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
                prefab.transform.position = vPos;

                GameObject.Destroy(prefab, 0.7f);
            }
		}else if( bIndex == 42)		//Victory
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabVictory);
            prefab.name = "Victory";
            // Victory stays for 6 seconds; Lose below stays for 4.
            GameObject.Destroy(prefab, 6.0f);
		}else if( bIndex == 43)		//Lose
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabLose);
            prefab.name = "Lose";
            GameObject.Destroy(prefab, 4.0f);
		}else if( bIndex == 37)		//Miss
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabMiss);
            SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
            prefab.name = "Miss";
            // Miss and Block share the Miss prefab and differ only in sprite and name, each
            // lasting 1.01 seconds.
            GameObject.Destroy(prefab, 1.01f);
		}else if( bIndex == 38)	//Block
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabMiss);
            SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
            prefab.name = "Block";
            GameObject.Destroy(prefab, 1.01f);
        }
        else {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabDisplay);
            if( prefab != null)
            {
                prefab.GetComponent<NumberCount>().SetUp(false, 0.7f, 0, 1.0f, m_NumberTexture[(int)bIndex]);
                prefab.transform.position = vPos;
            }
        }
    }

    /// <summary>
    /// Uses the same slot dispatch and prefabs as the overload above, but stops the animation on
    /// the specific prefabs and removes every spawned object after 0.1 seconds instead of the
    /// longer spans.
    /// </summary>
    public void Display(byte bIndex, Vector3 vPos, bool flagAnimation)
    {
        if( !m_flagLoad)
            return;
        if( bIndex >= m_NumberTexture.Length)
            return;

        GameObject prefab = null;
        if( bIndex == 39)			//Critical
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabCombo);
            if( prefab != null)
            {
                SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
                prefab.transform.position = vPos;
                prefab.animation.Stop();

                GameObject.Destroy(prefab, 0.1f);
            }
        } else if( bIndex == 40)	//Combo
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabCombo);
            if( prefab != null)
            {
                SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
                prefab.transform.position = vPos;
                prefab.animation.Stop();

                GameObject.Destroy(prefab, 0.1f);
            }
		}else if( bIndex == 42)		//Victory
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabVictory);
            prefab.name = "Victory";
            prefab.animation.Stop();
            GameObject.Destroy(prefab, 0.1f);
		}else if( bIndex == 43)		//Lose
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabLose);
            prefab.name = "Lose";
            prefab.animation.Stop();
            GameObject.Destroy(prefab, 0.1f);
		}else if( bIndex == 37)		//Miss
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabMiss);
            SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
            prefab.name = "Miss";
            prefab.animation.Stop();
            GameObject.Destroy(prefab, 0.1f);
		}else if( bIndex == 38)	//Block
        {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabMiss);
            SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(prefab.renderer, m_NumberTexture[(int)bIndex]);
            prefab.name = "Block";
            prefab.animation.Stop();
            GameObject.Destroy(prefab, 0.1f);
        }
        else {
            prefab = (GameObject)GameObject.Instantiate(m_pPrefabDisplay);
            if( prefab != null)
            {
                prefab.GetComponent<NumberCount>().SetUp(false, 0.7f, 0, 1.0f, m_NumberTexture[(int)bIndex]);
                prefab.transform.position = vPos;
                // The 0.1 second Destroy comes before the 0.7 lifetime passed to SetUp, so this
                // object never reaches its own timeout.
                GameObject.Destroy(prefab, 0.1f);
            }
        }
    }
}

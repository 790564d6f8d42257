/*
 * Draws the loading image on each GUI event until none is still drawing, then removes this
 * component and loads the PreLoad scene; Start also sets up and signs out of a sign-in binding.
 */
using UnityEngine;
using System.Collections;

public class LoadingMain : MonoBehaviour
{
    private ArrayList m_UILoadingImgList = new ArrayList();

	// Use this for initialization
	void Start ()
    {
        m_UILoadingImgList.Add(new UILoadingImg("UI/LoadingImg/flyingcat22", 8.0f));
        RSGPlusBinding.gplus_init("YOUR_APP_ID", "YOUR_APP_SECRET");
        RSGPlusBinding.gplus_logOut();
    }

    void OnGUI()
    {
        bool ringStop = true;

        // The loop stops at the first image still drawing, so later images are not updated for
        // that event.
        foreach (UILoadingImg uiloadingImg in m_UILoadingImgList)
        {
            if (uiloadingImg.UpdateDrawLoading())
            {
                ringStop = false;
                break;
            }
        }

        if (ringStop)
        {
            m_UILoadingImgList.Clear();
            Destroy(this);
            Application.LoadLevel("PreLoad");
        }
    }
}

/*
 * Shows one full-screen loading image for a fixed time and then removes it. The constructor loads
 * the texture and builds an inactive GUITexture object. UpdateDrawLoading, called once per frame,
 * activates the object, starts a fade-out in the last m_fFadeTime seconds, and destroys it once
 * elapsed time passes m_fShowTime. It returns false at that point, or from the start when the
 * texture failed to load.
 */
using UnityEngine;

/**
 * 
 * @brief 로딩이미지 관리 클래스
 */
public class UILoadingImg
{
    public float 		m_fShowTime;
	public float 		m_fPopUpTime;
    public float        m_fFadeTime;

    public GameObject   m_objSelf;
    
    public UILoadingImg(string imgPath, float fShowTime)
    {
        m_fShowTime     = fShowTime;
        m_fPopUpTime    = 0.0f;
        m_fFadeTime     = 1.0f;

        Texture 			_ptexTrellis = (Texture2D)Resources.Load(imgPath, typeof(Texture2D));		
        if(null == _ptexTrellis)
            return;

		m_objSelf = new GameObject("Loading : " + imgPath);

    	GUITexture _GUITrellis = m_objSelf.AddComponent<GUITexture>();

        m_objSelf.layer = LayerMask.NameToLayer("RSGUI");

        _GUITrellis.texture			= _ptexTrellis;
        _GUITrellis.pixelInset        = new Rect(0, 0, GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));

       	_GUITrellis.transform.localScale = new Vector3(0, 0, 0);

        m_objSelf.SetActiveRecursively(false);
    }

    public bool UpdateDrawLoading()
    {
        if(null == m_objSelf)
            return false;

		if(m_fPopUpTime > m_fShowTime)
		{
            Object.Destroy(m_objSelf);
			return false;
		}

		if(false == m_objSelf.active)
        {
            m_objSelf.SetActiveRecursively(true);
        }

        // With m_fShowTime 3 and m_fFadeTime 1, FadeTo is requested on every frame after 2
        // seconds.
        if(m_fPopUpTime > m_fShowTime - m_fFadeTime)
        {
            iTween.FadeTo(m_objSelf, 0.0f, m_fFadeTime/2.0f);
        }
		
        m_fPopUpTime += Time.deltaTime;
		return true;
    }
}

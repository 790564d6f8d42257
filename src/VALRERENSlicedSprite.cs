/*
 * Draws one atlas sprite as a nine-slice panel inside an IMGUI rectangle. Setting Sprite splits
 * the sprite's outer and inner atlas rectangles into three rows and three columns of texture
 * coordinates and derives the border sizes. OnGUI then lays out nine screen tiles from those
 * borders and draws each with its matching coordinates. Corner tiles keep the border size, while
 * edge and center tiles stretch to fill the rest of pRect. Padding fields inherited from
 * VALRERENSprite shift and shrink every tile. Drawing happens only on repaint, and the atlas or
 * sprite is fetched again through VALRERENAtlasManager when its getter returns null.
 */
using System;
using UnityEngine;

public class VALRERENSlicedSprite : VALRERENSprite
{
    // 각 절단한 타일의 테두리 값.
    protected float borderLeft;    
    protected float borderRight;
    protected float borderTop;
    protected float borderBottom;


    /// <summary>
    /// Screen rectangles for the tiles, rebuilt on every repaint; the top-left tile uses the
    /// inherited rtLeftTop, so this list starts at the top-center tile.
    /// </summary>
    private Rect rtCenterTop = new Rect(0, 0, 0, 0);
    private Rect rtRightTop = new Rect(0, 0, 0, 0);
    private Rect rtLeftMiddle = new Rect(0, 0, 0, 0);
    private Rect rtCenterMiddle = new Rect(0, 0, 0, 0);
    private Rect rtRightMiddle = new Rect(0, 0, 0, 0);
    private Rect rtLeftBottom = new Rect(0, 0, 0, 0);
    private Rect rtCenterBottom = new Rect(0, 0, 0, 0);
    private Rect rtRightBottom = new Rect(0, 0, 0, 0);

    /// <summary>
    /// Tile texture coordinates, first filled with atlas pixel bounds in the Sprite setter and then
    /// replaced by their normalized form.
    /// </summary>
    private Rect rtCoordLeftTop = new Rect(0, 0, 0, 0);
    private Rect rtCoordCenterTop = new Rect(0, 0, 0, 0);
    private Rect rtCoordRightTop = new Rect(0, 0, 0, 0);
    private Rect rtCoordLeftMiddle = new Rect(0, 0, 0, 0);
    private Rect rtCoordCenterMiddle = new Rect(0, 0, 0, 0);
    private Rect rtCoordRightMiddle = new Rect(0, 0, 0, 0);
    private Rect rtCoordLeftBottom = new Rect(0, 0, 0, 0);
    private Rect rtCoordCenterBottom = new Rect(0, 0, 0, 0);
    private Rect rtCoordRightBottom = new Rect(0, 0, 0, 0);

    public override UIAtlas.Sprite Sprite
    {
        get
        {
            return m_pSprite.Target as UIAtlas.Sprite;
        }
        set
        {
            // The lines below read Sprite and Atlas at once, so value must be non-null and Atlas
            // must already resolve; unlike the base setter, this one leaves m_bPaddingSetting
            // unchanged.
            m_pSprite = new WeakReference(value);
            RtCoords = NGUIMath.ConvertToTexCoords(Sprite.inner, Atlas.texture.width, Atlas.texture.height);    // sprite texCoords for drawing

            float pixelSize = Atlas.pixelSize;
            // The per-name border override is used only when its x is nonzero and IsHighQuality()
            // is false; its fields are then read as left (x), top (y), right (width) and bottom
            // (height) sizes, not as a position and size.
            Rect r = FCGUIExtendStatic.getExceptionBoderBySpriteName(Sprite.name);
            if (r.x != 0 && !StringData.IsHighQuality())
            {
                borderLeft = GlobalData.CalScreenWidth(r.x);
                borderRight = GlobalData.CalScreenWidth(r.width);
                borderTop = GlobalData.CalScreenHeight(r.y);
                borderBottom = GlobalData.CalScreenHeight(r.height);
            }
            else
            {
                // Otherwise each border is the gap between outer and inner on that side, e.g.
                // outer xMin 100 and inner xMin 112 give 12 atlas pixels before CalScreenWidth
                // converts them.
                borderLeft = GlobalData.CalScreenWidth(Sprite.inner.xMin - Sprite.outer.xMin);
                borderRight = GlobalData.CalScreenWidth(Sprite.outer.xMax - Sprite.inner.xMax);
                borderTop = GlobalData.CalScreenHeight(Sprite.inner.yMin - Sprite.outer.yMin);
                borderBottom = GlobalData.CalScreenHeight(Sprite.outer.yMax - Sprite.inner.yMax);
            }

            // Right and bottom store the sum of both sides, so OnGUI adds left and top to the
            // position and subtracts the sums from the size: left 2 and right 3 move x by 2 and
            // cut width by 5. The first repaint, while m_bPaddingSetting is still false, replaces
            // these values through setRenderValue.
            m_fPaddingLeft = GlobalData.CalScreenWidth(Sprite.paddingLeft * Screen.width);
            m_fPaddingRight = GlobalData.CalScreenWidth(Sprite.paddingRight * Screen.width) + m_fPaddingLeft;
            m_fPaddingTop = GlobalData.CalScreenHeight(Sprite.paddingTop * Screen.height);
            m_fPaddingBottom = GlobalData.CalScreenHeight(Sprite.paddingBottom * Screen.height) + m_fPaddingTop;

            ////////////////////////////////////
            // 각 Tile의 TexCoords를 설정한다.//

            // 첫번째줄
            // rtLeftTop
            rtCoordLeftTop.xMin = Sprite.outer.xMin;
            // Column edges are outer.xMin, inner.xMin, inner.xMax and outer.xMax, row edges
            // outer.yMin, inner.yMin, inner.yMax and outer.yMax; each tile takes the pair for its
            // column and row, so the nine rectangles cover the outer rectangle without gaps or
            // overlap.
            rtCoordLeftTop.xMax = Sprite.inner.xMin;
            rtCoordLeftTop.yMin = Sprite.outer.yMin;
            rtCoordLeftTop.yMax = Sprite.inner.yMin;

            // rtCenterTop
            rtCoordCenterTop.xMin = Sprite.inner.xMin;
            rtCoordCenterTop.xMax = Sprite.inner.xMax;
            rtCoordCenterTop.yMin = Sprite.outer.yMin;
            rtCoordCenterTop.yMax = Sprite.inner.yMin;

            // rtRightTop
            rtCoordRightTop.xMin = Sprite.inner.xMax;
            rtCoordRightTop.xMax = Sprite.outer.xMax;
            rtCoordRightTop.yMin = Sprite.outer.yMin;
            rtCoordRightTop.yMax = Sprite.inner.yMin;

            // 두번째 줄
            // rtLeftMiddle
            rtCoordLeftMiddle.xMin = Sprite.outer.xMin;
            rtCoordLeftMiddle.xMax = Sprite.inner.xMin;
            rtCoordLeftMiddle.yMin = Sprite.inner.yMin;
            rtCoordLeftMiddle.yMax = Sprite.inner.yMax;

            // rtCenterMiddle
            rtCoordCenterMiddle.xMin = Sprite.inner.xMin;
            rtCoordCenterMiddle.xMax = Sprite.inner.xMax;
            rtCoordCenterMiddle.yMin = Sprite.inner.yMin;
            rtCoordCenterMiddle.yMax = Sprite.inner.yMax;

            // rtRightMiddle
            rtCoordRightMiddle.xMin = Sprite.inner.xMax;
            rtCoordRightMiddle.xMax = Sprite.outer.xMax;
            rtCoordRightMiddle.yMin = Sprite.inner.yMin;
            rtCoordRightMiddle.yMax = Sprite.inner.yMax;

            // 세번째 줄
            // rtLeftBottom
            rtCoordLeftBottom.xMin = Sprite.outer.xMin;
            rtCoordLeftBottom.xMax = Sprite.inner.xMin;
            rtCoordLeftBottom.yMin = Sprite.inner.yMax;
            rtCoordLeftBottom.yMax = Sprite.outer.yMax;

            // rtCenterBottom
            rtCoordCenterBottom.xMin = Sprite.inner.xMin;
            rtCoordCenterBottom.xMax = Sprite.inner.xMax;
            rtCoordCenterBottom.yMin = Sprite.inner.yMax;
            rtCoordCenterBottom.yMax = Sprite.outer.yMax;

            // rtRightBottom
            rtCoordRightBottom.xMin = Sprite.inner.xMax;
            rtCoordRightBottom.xMax = Sprite.outer.xMax;
            rtCoordRightBottom.yMin = Sprite.inner.yMax;
            rtCoordRightBottom.yMax = Sprite.outer.yMax;

            // texCoords 변환
            rtCoordLeftTop = NGUIMath.ConvertToTexCoords(rtCoordLeftTop, Atlas.texture.width, Atlas.texture.height);
            // Each conversion uses the atlas texture's pixel size, turning atlas pixel bounds into
            // the normalized coordinates both draw calls in OnGUI take.
            rtCoordCenterTop = NGUIMath.ConvertToTexCoords(rtCoordCenterTop, Atlas.texture.width, Atlas.texture.height);
            rtCoordRightTop = NGUIMath.ConvertToTexCoords(rtCoordRightTop, Atlas.texture.width, Atlas.texture.height);
            rtCoordLeftMiddle = NGUIMath.ConvertToTexCoords(rtCoordLeftMiddle, Atlas.texture.width, Atlas.texture.height);
            rtCoordCenterMiddle = NGUIMath.ConvertToTexCoords(rtCoordCenterMiddle, Atlas.texture.width, Atlas.texture.height);
            rtCoordRightMiddle = NGUIMath.ConvertToTexCoords(rtCoordRightMiddle, Atlas.texture.width, Atlas.texture.height);
            rtCoordLeftBottom = NGUIMath.ConvertToTexCoords(rtCoordLeftBottom, Atlas.texture.width, Atlas.texture.height);
            rtCoordCenterBottom = NGUIMath.ConvertToTexCoords(rtCoordCenterBottom, Atlas.texture.width, Atlas.texture.height);
            rtCoordRightBottom = NGUIMath.ConvertToTexCoords(rtCoordRightBottom, Atlas.texture.width, Atlas.texture.height);
        }
    }    



    public override void OnGUI(ref Rect pRect, string szText = null)
    {
        // Layout and input events return here, so tiles are computed and drawn only on repaint.
        if (!Event.current.type.Equals(EventType.repaint))
            return;

        UIAtlas atlas = Atlas;
        UIAtlas.Sprite tempSprite = Sprite;
        // A null atlas or sprite means the weak reference's target is gone; the atlas is restored
        // first because the Sprite setter reads Atlas.texture.
        if (atlas == null || tempSprite == null)
        {
            Atlas = VALRERENAtlasManager.Instance.getAtlas(ref m_eVALRERENAtlasName);
            atlas = Atlas;
            if (Atlas == null)
            {
                return;
            }
        }
        if(tempSprite == null)
        {
            // Assigning the recovered sprite runs the setter above, which rebuilds the borders and
            // all nine tile coordinates.
            VALRERENSprite sprite = VALRERENAtlasManager.Instance.getVALRERENSprite(szSpriteName, m_eVALRERENAtlasName);
            Sprite = sprite.Sprite;
            tempSprite = Sprite;
        }

        // Padding is computed from the pRect of the first repaint here; later calls with a
        // different pRect size keep those values.
        if (!m_bPaddingSetting)
        {
            setRenderValue(ref pRect);
        }

        // Columns start at pRect.x, pRect.x + borderLeft and pRect.x + pRect.width - borderRight,
        // and rows likewise use the top and bottom borders. For a 200 by 100 rect with 10-unit
        // borders, before padding, the center tile is 180 by 80 at offset (10, 10) and the right
        // column starts at 190.
        rtLeftTop.x = pRect.x + m_fPaddingLeft;
        rtLeftTop.y = pRect.y + m_fPaddingTop;
        rtLeftTop.width = borderLeft - m_fPaddingRight;
        rtLeftTop.height = borderTop - m_fPaddingBottom;

        rtCenterTop.x = pRect.x + borderLeft + m_fPaddingLeft;
        rtCenterTop.y = pRect.y + m_fPaddingTop;
        // No clamp is applied, so a pRect narrower than both side borders gives a negative center
        // width.
        rtCenterTop.width = pRect.width - (borderLeft + borderRight) - m_fPaddingRight;
        rtCenterTop.height = borderTop - m_fPaddingBottom;

        // The right column is placed from pRect.width - borderRight, the same as the bottom-right
        // tile.
        rtRightTop.x = pRect.x + (pRect.width - borderRight) + m_fPaddingLeft;
        rtRightTop.y = pRect.y + m_fPaddingTop;
        rtRightTop.width = borderRight - m_fPaddingRight;
        rtRightTop.height = borderTop - m_fPaddingBottom;

        rtLeftMiddle.x = pRect.x + m_fPaddingLeft;
        rtLeftMiddle.y = pRect.y + borderTop + m_fPaddingTop;
        rtLeftMiddle.width = borderLeft - m_fPaddingRight;
        rtLeftMiddle.height = pRect.height - (borderTop + borderBottom) - m_fPaddingBottom;

        rtCenterMiddle.x = pRect.x + borderLeft + m_fPaddingLeft;
        rtCenterMiddle.y = pRect.y + borderTop + m_fPaddingTop;
        rtCenterMiddle.width = pRect.width - (borderLeft + borderRight) - m_fPaddingRight;
        rtCenterMiddle.height = pRect.height - (borderTop + borderBottom) - m_fPaddingBottom;

        rtRightMiddle.x = pRect.x + (pRect.width - borderRight) + m_fPaddingLeft;
        rtRightMiddle.y = pRect.y + borderTop + m_fPaddingTop;
        rtRightMiddle.width = borderRight - m_fPaddingRight;
        rtRightMiddle.height = pRect.height - (borderTop + borderBottom) - m_fPaddingBottom;

        rtLeftBottom.x = pRect.x + m_fPaddingLeft;
        rtLeftBottom.y = pRect.y + (pRect.height - borderBottom) + m_fPaddingTop;
        rtLeftBottom.width = borderLeft - m_fPaddingRight;
        rtLeftBottom.height = borderBottom - m_fPaddingBottom;

        rtCenterBottom.x = pRect.x + borderLeft + m_fPaddingLeft;
        rtCenterBottom.y = pRect.y + (pRect.height - borderBottom) + m_fPaddingTop;
        rtCenterBottom.width = pRect.width - (borderLeft + borderRight) - m_fPaddingRight;
        rtCenterBottom.height = borderBottom - m_fPaddingBottom;

        rtRightBottom.x = pRect.x + (pRect.width - borderRight) + m_fPaddingLeft;
        rtRightBottom.y = pRect.y + (pRect.height - borderBottom) + m_fPaddingTop;
        rtRightBottom.width = borderRight - m_fPaddingRight;
        rtRightBottom.height = borderBottom - m_fPaddingBottom;

        // With m_nBeginScrollCount at zero, Graphics.DrawTexture is called with all four border
        // arguments 0, so each source area is simply stretched over its tile. Otherwise
        // GUI.DrawTextureWithTexCoords is used, which, unlike Graphics.DrawTexture, follows the
        // current GUI clipping and offsets.
        if (FCGUIExtendStatic.m_nBeginScrollCount == 0)
        {
            Graphics.DrawTexture(rtLeftMiddle, atlas.texture,
                                        rtCoordLeftMiddle,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtLeftTop, atlas.texture,
                                        rtCoordLeftTop,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtCenterTop, atlas.texture,
                                  rtCoordCenterTop,
                                  0, 0, 0,
                                  0);

            Graphics.DrawTexture(rtRightTop, atlas.texture,
                                        rtCoordRightTop,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtRightMiddle, atlas.texture,
                                        rtCoordRightMiddle,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtCenterMiddle, atlas.texture,
                                        rtCoordCenterMiddle,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtLeftBottom, atlas.texture,
                                        rtCoordLeftBottom,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtCenterBottom, atlas.texture,
                                        rtCoordCenterBottom,
                                        0, 0, 0,
                                        0);

            Graphics.DrawTexture(rtRightBottom, atlas.texture,
                                        rtCoordRightBottom,
                                        0, 0, 0,
                                        0);
        }
        else
        {
            GUI.DrawTextureWithTexCoords(rtLeftMiddle, atlas.texture, rtCoordLeftMiddle);
            GUI.DrawTextureWithTexCoords(rtLeftTop, atlas.texture, rtCoordLeftTop);
            GUI.DrawTextureWithTexCoords(rtCenterTop, atlas.texture, rtCoordCenterTop);
            GUI.DrawTextureWithTexCoords(rtRightTop, atlas.texture, rtCoordRightTop);
            GUI.DrawTextureWithTexCoords(rtRightMiddle, atlas.texture, rtCoordRightMiddle);
            GUI.DrawTextureWithTexCoords(rtCenterMiddle, atlas.texture, rtCoordCenterMiddle);
            GUI.DrawTextureWithTexCoords(rtLeftBottom, atlas.texture, rtCoordLeftBottom);
            GUI.DrawTextureWithTexCoords(rtCenterBottom, atlas.texture, rtCoordCenterBottom);
            GUI.DrawTextureWithTexCoords(rtRightBottom, atlas.texture, rtCoordRightBottom);
        }

        // The label covers the whole unpadded pRect and uses _eGUIStyle, falling back to Text1
        // when that is None.
        if(szText != null)
        {
            if(_eGUIStyle != eGUIStyle.None)
            {
                GUI.Label(pRect, szText, GlobalData.GetGUIStyle(_eGUIStyle));
            }
            else
            {
                GUI.Label(pRect, szText, GlobalData.GetGUIStyle(eGUIStyle.Text1));
            }
        }
    }
}

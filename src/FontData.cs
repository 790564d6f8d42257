/*
 * Plain data holders with no logic: a sprite entry stores a character id and two rectangles, and
 * points to a texture-info record holding a page number, name and texture.
 */
using UnityEngine;


public class UIFontSprite
{
    public UIFontSprite()
    {

    }


    public int charID;
    public Rect rect;
    public Rect uvRect;
    public UIFontTextureInfo textureInfo;
}

public class UIFontTextureInfo
{
    public UIFontTextureInfo()
    {
        
    }


    public int page;
    public string name;
    public Texture2D texture;
}

// Stand-in for the UIToolkit text plugin (UIText, UITextInstance, UIUVRect): holds the texts it is given and draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class UIText : MonoBehaviour
{
	public string fontName;
	public readonly List<UITextInstance> instances = new List<UITextInstance>();

	public void Init(string fontName)
	{
		this.fontName = fontName;
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale = 1f)
	{
		UITextInstance instance = new UITextInstance { text = text, xPos = xPos, yPos = yPos, scale = scale };
		instances.Add(instance);
		return instance;
	}
}

public class UITextInstance
{
	public string text;
	public float xPos;
	public float yPos;
	public float scale;
}

public struct UIUVRect
{
}

/*
 * Finds the scene's UIText on the first Update, initializes its bitmap font and adds three
 * StringData texts at fixed positions.
 */
using UnityEngine;

public class TextManager : MonoBehaviour
{
    UITextInstance text1 = null;
    UITextInstance text2 = null;

    UIText text = null;

	void Update ()
    {
        // Runs once, because text stays set afterwards; text1 keeps only the last instance added.
        if (text == null)
        {
            text = UnityEngine.Object.FindObjectOfType(typeof(UIText)) as UIText;
            text.Init("Fonts/mal-bitmap");

            text1 = text.addTextInstance(StringData.GetStringData(StringData.TextManager_0), 100.0f, 0.0f);

            text1 = text.addTextInstance(StringData.GetStringData(StringData.TextManager_1), 100.0f, 200.0f, 0.5f);

            text1 = text.addTextInstance(StringData.GetStringData(StringData.TextManager_2), 100.0f, 200.0f, 2.0f);
        }
	}
}

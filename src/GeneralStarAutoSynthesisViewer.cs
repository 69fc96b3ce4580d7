/*
 * Toggles five auto-synthesis flags from events 1 to 5, showing each as sprite 10116 when on or
 * 10115 when off; other events change nothing.
 */
using UnityEngine;

public class GeneralStarAutoSynthesisViewer : MonoBehaviour
{
    public UILabel[] labelSynthesisOperation;
    public UISprite[] spriteSynthesisSelection;

    bool[] AutoSynthesis = new bool[5];

    public UILabel labelSysthesisInfo;

    void OnSynthesisOperation(int keyEvent)
    {
        switch (keyEvent)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                // Event 3, for example, flips AutoSynthesis[2].
                int index = keyEvent - 1;
                AutoSynthesis[index] = !AutoSynthesis[index];
                spriteSynthesisSelection[index].spriteName = AutoSynthesis[index] ? "10116" : "10115";
                break;

            case 6:
                
                break;
        }
    }
}

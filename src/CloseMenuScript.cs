/*
 * Hides the assigned menu when this object is pressed down; the release and a missing menu are
 * ignored.
 */
using UnityEngine;

public class CloseMenuScript : MonoBehaviour {

    public GameObject menu;

    void OnPress(bool isPressed)
    {

        if (isPressed == true && menu != null)
        {
            Utils.SetActive(menu, false);
        }
    }

 
}

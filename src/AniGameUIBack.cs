/*
 * This is the back button: unless AniInterfaceControl blocks clicks, it plays the back sound and
 * calls OnLevelBack.
 */
using UnityEngine;

public class AniGameUIBack : SCTouchButton2D
{
    public override void OnClick()
    {
        if (AniInterfaceControl.IsCannotClick())
        {
            return;
        }
        AniSound.button_fanhui_dianji();
        AniInterfaceControl.OnLevelBack();
    }
}

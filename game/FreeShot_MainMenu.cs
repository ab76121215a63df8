/*
 * Clicking sets the free-shoot game type, which Play_FSMenu reads later, and loads scene 2.
 */
using UnityEngine;

public class FreeShot_MainMenu : MonoBehaviour
{
    void OnClick()
    {
        Globals.gameType = GameType.FREESHOOT;
        Application.LoadLevel(2);
    }
}

/*
 * Clicking loads scene 3 without changing Globals.gameType.
 */
using UnityEngine;

public class Targets_MainMenu : MonoBehaviour
{
    void OnClick()
    {
        Application.LoadLevel(3);
    }
}

/*
 * Clicking loads scene 1, the same scene Back_Options returns to from scene 8.
 */
using UnityEngine;

public class Options_MainMenu : MonoBehaviour
{
    void OnClick()
    {
        Application.LoadLevel(1);
    }
}

/*
 * Clicking loads scene 8, and Back_Options returns from there to scene 1.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
    void OnClick()
    {
        Application.LoadLevel(8);
    }
}

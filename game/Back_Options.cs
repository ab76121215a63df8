/*
 * Returns from a menu on Escape or on click: from scene 8 it goes to scene 1, and from any other
 * scene it saves PlayerPrefs and goes to scene 0.
 */
using UnityEngine;

public class Back_Options : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.loadedLevel == 8)
                Application.LoadLevel(1);
            
            else
            {
                // Saving here writes the values that the option sliders and checkboxes stored with
                // PlayerPrefs.Set calls before the scene changes.
                PlayerPrefs.Save();
                Application.LoadLevel(0);
            }
        }
    }

    void OnClick()
    {
        if (Application.loadedLevel == 8)
            Application.LoadLevel(1);
            
        else
        {
            PlayerPrefs.Save();
            Application.LoadLevel(0);
        }
    }
}

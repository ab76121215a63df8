/*
 * Keeps Globals.muteAudio in step with the checkbox found by the name MuteAudio_Checkbox. Start
 * copies the flag to the box, and Update flips the flag whenever the two differ. The mute state is
 * never written to PlayerPrefs, and Initialize_MainMenu clears it on the first menu visit.
 */
using UnityEngine;

public class MuteAudio_Options : MonoBehaviour
{
    private UICheckbox cbox;

    void Start()
    {
        cbox = GameObject.Find("MuteAudio_Checkbox").GetComponent<UICheckbox>();
        cbox.isChecked = Globals.muteAudio;
    }

    void Update()
    {
        if (cbox.isChecked != Globals.muteAudio)
            stateChanged();
    }

    private void stateChanged()
    {
        if (Globals.muteAudio)
        {
            Globals.muteAudio = false;
            cbox.isChecked = false;
        }

        else
        {
            Globals.muteAudio = true;
            cbox.isChecked = true;
        }
    }
}

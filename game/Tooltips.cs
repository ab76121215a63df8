/*
 * Keeps Globals.showTooltips, stored as 1 or 0, in step with the checkbox named Tooltip_Checkbox.
 * Start sets the box from the value and treats anything other than 0 as on. Update writes the
 * box's state to the global and to PlayerPrefs whenever the two differ.
 */
using UnityEngine;

public class Tooltips : MonoBehaviour
{
    private UICheckbox cbox;

    void Start()
    {
        cbox = GameObject.Find("Tooltip_Checkbox").GetComponent<UICheckbox>();
        
        if (Globals.showTooltips == 0)
            cbox.isChecked = false;

        else
            cbox.isChecked = true;
    }

    void Update()
    {
        // Compares against exactly 1 and 0, so any other stored value is rewritten to match the
        // box on the first frame.
        if (cbox.isChecked && Globals.showTooltips != 1
            || !cbox.isChecked && Globals.showTooltips != 0)
                stateChanged();
    }

    private void stateChanged()
    {
        if (cbox.isChecked)
        {
            Globals.showTooltips = 1;
            PlayerPrefs.SetInt("Tooltips", 1);
        }

        else
        {
            Globals.showTooltips = 0;
            PlayerPrefs.SetInt("Tooltips", 0);
        }
    }
}

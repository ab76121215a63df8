/*
 * Maps the slider's 0 to 1 value to a maximum of 1 to 100 shells and back, and stores a changed
 * value under MaxShells.
 */
using UnityEngine;

public class MaxShells_Options : MonoBehaviour
{
    public UILabel label;
    public UISlider slider;

    void Awake()
    {
        slider.sliderValue = (Globals.maxShells - 1) / 99f;
    }

    void OnSliderChange()
    {
        // For example, slider 0.25 gives 0.25 * 99 + 1 = 25.75, which rounds to 26.
        float value = (slider.sliderValue * 99 + 1);
        int iValue = Mathf.RoundToInt(value);

        label.text = "" + iValue;

        if (iValue != Globals.maxShells)
        {
            Globals.maxShells = iValue;
            PlayerPrefs.SetInt("MaxShells", iValue);
        }
    }
}

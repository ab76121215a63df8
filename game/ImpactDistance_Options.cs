/*
 * Maps the slider's 0 to 1 value to an impact distance from 10 to 60 and back, and stores a
 * changed value under ImpactDistance.
 */
using UnityEngine;

public class ImpactDistance_Options : MonoBehaviour
{
    public UILabel label;
    public UISlider slider;

    void Awake()
    {
        slider.sliderValue = (Globals.impactDistance - 10) / 50f;
    }

    void OnSliderChange()
    {
        // For example, slider 0.5 gives 0.5 * 50 + 10 = 35.
        float value = (slider.sliderValue * 50 + 10);
        int iValue = Mathf.RoundToInt(value);

        if (iValue == 0)
            iValue = 50;

        label.text = "" + iValue;

        if (Globals.impactDistance != iValue)
        {
            Globals.impactDistance = iValue;
            PlayerPrefs.SetInt("ImpactDistance", iValue);
        }
    }
}

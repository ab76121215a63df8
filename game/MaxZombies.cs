/*
 * Maps the slider's 0 to 1 value to a zombie limit of 5 to 25 and back, and stores a changed value
 * under MaxZombies.
 */
using UnityEngine;

public class MaxZombies : MonoBehaviour
{
    public UILabel label;
    public UISlider slider;

    void Awake()
    {
        slider.sliderValue = (Globals.maxZombies - 5) / 20f;
    }

    void OnSliderChange()
    {
        // For example, slider 0.3 gives 0.3 * 20 + 5 = 11.
        float value = (slider.sliderValue * 20 + 5);
        int iValue = Mathf.RoundToInt(value);

        label.text = "" + iValue;

        if (iValue != Globals.maxZombies)
        {
            Globals.maxZombies = iValue;
            PlayerPrefs.SetInt("MaxZombies", iValue);
        }
    }
}

/*
 * Maps the slider's 0 to 1 value to a rotation speed from 1 to 20 and back, and stores a changed
 * value under RotationSpeed.
 */
using UnityEngine;

public class Rotation_Options : MonoBehaviour
{
    public UILabel label;
    public UISlider slider;

    void Awake()
    {
        slider.sliderValue = Globals.rotationSpeed / 20f;
    }

    void OnSliderChange()
    {
        float value = slider.sliderValue * 20;
        int iValue = Mathf.RoundToInt(value);

        // A slider near 0 would give a speed of 0, so the speed is raised to 1; for example, 0.02
        // * 20 = 0.4 rounds to 0 and becomes 1.
        if (iValue == 0)
            iValue = 1;

        label.text = "" + iValue;

        if (Globals.rotationSpeed != iValue)
        {
            Globals.rotationSpeed = iValue;
            PlayerPrefs.SetFloat("RotationSpeed", iValue);
        }
    }
}

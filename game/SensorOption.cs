/*
 * One checkbox per sensor mode. It starts checked when its id matches Globals.sensorOption, and
 * clicking it stores that id globally and in PlayerPrefs.
 */
using UnityEngine;

public class SensorOption : MonoBehaviour
{
    public int id;
    public UICheckbox cbox;

    void Awake()
    {
        if (Globals.sensorOption == id)
            cbox.isChecked = true;
    }

    void OnClick()
    {
        Globals.sensorOption = id;
        PlayerPrefs.SetInt("SensorOption", id);
    }
}

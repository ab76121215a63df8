// Stand-in for the NGUI widgets that the game's scripts use: labels, sprites, popup lists, sliders,
// checkboxes and the click listener. A click reaches a widget as SendMessage("OnClick") on its
// object, a press as SendMessage("OnPress", true) and the release as SendMessage("OnPress", false).
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

/// <summary>A new selection is sent to the receiver (its own object where none is set).</summary>
public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    string selected;

    public string selection
    {
        get => selected;
        set
        {
            if (value == selected)
                return;
            selected = value;
            Engine.Send(eventReceiver ?? gameObject, functionName, value, true, false);
        }
    }
}

/// <summary>Setting the value, 0 to 1, sends it to the receiver (its own object where none is set).</summary>
public class UISlider : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    float value;

    public float sliderValue
    {
        get => value;
        set
        {
            this.value = Mathf.Clamp01(value);
            Engine.Send(eventReceiver ?? gameObject, functionName, this.value, true, false);
        }
    }
}

/// <summary>A click turns the checkbox over.</summary>
public class UICheckbox : MonoBehaviour
{
    public bool isChecked;

    void OnClick() => isChecked = !isChecked;
}

/// <summary>Runs its onClick delegate when its object is clicked.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();

    void OnClick() => onClick?.Invoke(gameObject);
}

/*
 * Switches between two option panels when the selection Gameplay or General arrives, activating
 * one root and deactivating the other; any other name changes nothing.
 */
using UnityEngine;

public class OptionType : MonoBehaviour
{
    public GameObject generalRoot;
    public GameObject gameplayRoot;

    void OnSelectionChange(string name)
    {
        switch (name)
        {
            case "Gameplay":
                generalRoot.SetActive(true);
                gameplayRoot.SetActive(false);
                break;
            case "General":
                generalRoot.SetActive(false);
                gameplayRoot.SetActive(true);
                break;
        }
    }
}

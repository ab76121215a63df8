/*
 * Clicking opens an app store listing through a market: URL.
 */
using UnityEngine;

public class UpgradeApp : MonoBehaviour
{
    void OnClick()
    {
        Application.OpenURL("market://details?id=com.belretia.gunsar");
    }
}

/*
 * Opens a fixed store page through Application.OpenURL when openURL is called.
 */
using UnityEngine;

public class rateMotupatlu : MonoBehaviour
{

    public void openURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Ralrara.Motupatluboardgame");

    }
}

/*
 * Holds the settings window object that UIHelper's settings button opens.
 */
using UnityEngine;

public class MnSettings : Singleton<MnSettings> {
    public GameObject settingsWindow;
}

/*
 * Draws a screen-scaled, label-less button; each press sets master volume to one minus itself, so
 * 1 becomes 0 and 0 becomes 1.
 */
using UnityEngine;

public class Mute : MonoBehaviour {

    public Rect btnPosition;
    public GUIStyle styleBtn;

	
    void OnGUI()
    {
        if (GUI.Button(new Rect(btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width),string.Empty, styleBtn))
        {
            AudioListener.volume = 1 - AudioListener.volume;
        }
    }
}

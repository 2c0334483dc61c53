/*
 * Draws a label-less styled button at btnPosition scaled to screen size and sets quality to Fast
 * when pressed; height scales by screen width.
 */
using UnityEngine;

public class Graphicsimple : MonoBehaviour {

    public Rect btnPosition;
    public GUIStyle styleBtn;

	
    void OnGUI()
    {
        if (GUI.Button(new Rect(btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width),string.Empty, styleBtn))
        {
            QualitySettings.currentLevel = QualityLevel.Fast;
        }
    }
}

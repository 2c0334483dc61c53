/*
 * Calibrates once on start. Then, each frame, it tilts objectToRotate about X by the calibrated
 * pitch and prints the raw pitch, the offset and the calibrated pitch. A touch recalibrates,
 * resets the tilt and loads the Menu5 scene.
 */
using UnityEngine;
 
public class CalibrateExample : MonoBehaviour
{
    public bool isLandscape;
 
    public Transform objectToRotate;
 
    // Use this for initialization
    void Start ()
    {
        if(isLandscape)
        {
        Calibrate.AccelerometerLandscape();
        }
        else
        {
        Calibrate.AccelerometerPortrait();
        }
    }
   
    // Update is called once per frame
    void Update ()
    {
        if(isLandscape)
            {
            Calibrate.AccelerometerCalibratedPitchLandscape();
            // The pitch is read from the static field, so the calculation call above must run
            // first; landscape subtracts it from 90 and portrait adds it.
            objectToRotate.eulerAngles = new Vector3(90 - Calibrate.calibratedPitch, 0, 0);
            }
        else
            {
            Calibrate.AccelerometerCalibratedPitchPortrait();
            objectToRotate.eulerAngles = new Vector3(90 + Calibrate.calibratedPitch, 0, 0);
            }
        
        // Any touch counts; the recalibration and the reset to 90 degrees happen just before the
        // scene change.
        if(Input.touchCount > 0)
        {
            if(isLandscape)
            {
            Calibrate.AccelerometerLandscape();
            }
            else
            {
            Calibrate.AccelerometerPortrait();
            }
 
        objectToRotate.eulerAngles = new Vector3(90, 0, 0);
        Application.LoadLevel("Menu5");
        }
    }
   
    void OnGUI()
    {
        GUI.Label(new Rect(0,0,Camera.main.pixelWidth,Camera.main.pixelHeight), 
            "Raw iPhone Pitch = " + Mathf.FloorToInt(Calibrate.currentPitch) + 
            "\niPhone Calibrated Pitch Offset = " + Mathf.FloorToInt(Calibrate.pitchOffset) + 
            "\nCalibrated iPhone Pitch = " + Mathf.FloorToInt(Calibrate.calibratedPitch));
    }
}

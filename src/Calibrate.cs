/*
 * Converts accelerometer readings into a pitch angle in degrees, measured against a stored zero. A
 * calibration call saves the current pitch in pitchOffset and the sign of z in calibrationZ. The
 * current-pitch methods reuse that sign choice, and the calibrated-pitch methods subtract the
 * offset. Landscape variants read the y axis and portrait variants read the x axis. Calibrate
 * first, because until then both statics are 0.
 */
using UnityEngine;
 
/*
*
* This function will calibrate all movement returning the current accelerometer position as the starting point, eg (0,90,0)...
* 
*/

// Use this static class to calibrate the accelerometer, also has many functions to calibrate and return accelerometer values.
public static class Calibrate
{
    public static float currentPitch;
    public static float calibratedPitch;
    public static float calibrationZ;
    public static float pitchOffset;
 
    /// <summary>
    /// The sign of z here picks the formula that later readings use until the next calibration; a z
    /// of exactly 0 takes the else branch.
    /// </summary>
    public static void AccelerometerLandscape()
    {
        calibrationZ = Input.acceleration.z;
 
        if(calibrationZ > 0)
        {
            pitchOffset = -Mathf.Atan2(Input.acceleration.y, Input.acceleration.z) * Mathf.Rad2Deg;
        }
        else
        {
            pitchOffset = Mathf.Atan2(Input.acceleration.y, -Input.acceleration.z) * Mathf.Rad2Deg;
        }
    }
    
    public static void AccelerometerPortrait()
    {
        calibrationZ = Input.acceleration.z;
 
        if(calibrationZ > 0)
        {
            pitchOffset = -Mathf.Atan2(Input.acceleration.x, Input.acceleration.z) * Mathf.Rad2Deg;
        }
        else
        {
            pitchOffset = Mathf.Atan2(Input.acceleration.x, -Input.acceleration.z) * Mathf.Rad2Deg;
        }
    }
   
    public static float AccelerometerCurrentPitchLandscape()
    {
        if(calibrationZ > 0)
        {
            currentPitch = -Mathf.Atan2(Input.acceleration.y, Input.acceleration.z) * Mathf.Rad2Deg;
        }
        else
        {
            currentPitch = Mathf.Atan2(Input.acceleration.y, -Input.acceleration.z) * Mathf.Rad2Deg;
        }
 
        return currentPitch;
    }
 
    public static float AccelerometerCurrentPitchPortrait()
    {
        if(calibrationZ > 0)
        {
            currentPitch = -Mathf.Atan2(Input.acceleration.x, Input.acceleration.z) * Mathf.Rad2Deg;
        }
        else
        {
            currentPitch = Mathf.Atan2(Input.acceleration.x, -Input.acceleration.z) * Mathf.Rad2Deg;
        }
 
        return currentPitch;
    }
 
    /// <summary>
    /// Both terms pass through WrapAngle, so the 180s cancel and the result equals pitchOffset
    /// minus the current pitch: an offset of 30 and a current pitch of 50 give 130 - 150 = -20.
    /// </summary>
    public static float AccelerometerCalibratedPitchLandscape()
    {
        calibratedPitch = WrapAngle(AccelerometerCurrentPitchLandscape()) - WrapAngle(pitchOffset);
 
        return calibratedPitch;
    }
 
    public static float AccelerometerCalibratedPitchPortrait()
    {
        calibratedPitch = WrapAngle(AccelerometerCurrentPitchPortrait()) - WrapAngle(pitchOffset);
 
        return calibratedPitch;
    }
    
    /// <summary>
    /// Returns 180 minus the input, with no modulo, so 30 becomes 150 and 200 becomes -20.
    /// </summary>
    public static float WrapAngle(float angleToWrap)
    {
        return 180 - angleToWrap;
    }
}

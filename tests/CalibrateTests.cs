using UnityEngine;
using Xunit;

public class CalibrateTests : Scene
{
    // The zero reading is tilted 32.0054 degrees (atan2 of 0.5 and 0.8) from the later one.
    [Theory]
    [InlineData(true, 0.8f, 122.0054f, -33)]
    [InlineData(true, -0.8f, 57.9946f, 32)]
    [InlineData(false, 0.8f, 57.9946f, -33)]
    [InlineData(false, -0.8f, 122.0054f, 32)]
    public void ATiltTurnsTheObjectByTheCalibratedPitchAndATouchRecalibrates(bool landscape, float z, float angle, int shown)
    {
        Add<Camera>("Main Camera");
        CalibrateExample example = Add<CalibrateExample>("CalibrateExample");
        example.isLandscape = landscape;
        example.objectToRotate = new GameObject("Phone").transform;
        // The first frame's reading leans on y in landscape or on x otherwise. For landscape with
        // z 0.8, the expected angle is 90 plus 32.0054, which gives 122.0054.
        Player.Accelerometer(landscape ? new Vector3(0, 0.5f, z) : new Vector3(0.5f, 0, z));
        Frames(1);
        Player.Accelerometer(new Vector3(0, 0, z));
        Frames(1);
        Assert.Equal(angle, example.objectToRotate.eulerAngles.x, 2);
        Assert.Equal("Raw iPhone Pitch = 0\niPhone Calibrated Pitch Offset = " + shown + "\nCalibrated iPhone Pitch = " + shown, GUI.shownLabel);
        // Player.Frame clears the touch at the end of that frame, so the touch counts for one
        // frame only.
        Player.Touch(TouchPhase.Began);
        Frames(1);
        Assert.Equal(90, example.objectToRotate.eulerAngles.x);
        Assert.Equal(0, Calibrate.pitchOffset, 3);
        Assert.Equal("Menu5", Application.loadedLevelName);
    }
}

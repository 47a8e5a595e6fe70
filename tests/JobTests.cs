/*
 * Drives Program.Play with the same lines the console accepts, then checks Program's static fields
 * and the engine flags. A sequence that begins with a LoadLevel line restarts from the menu, so
 * that name is answered there. Later sequences continue in the current scene, which lets a test
 * change a field between two calls.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job played from the main menu through the scenes that the start builds. The engine's
/// state is static, so the tests stay in this one class, which runs them one at a time.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Starts afresh in the main menu when the first line loads a level.
    /// </summary>
    static void Play(params string[] lines)
    {
        // Without the restart, a LoadLevel line sent inside a level would find no behaviour that
        // answers it.
        if (lines[0].StartsWith("LoadLevel"))
            Program.Start();
        foreach (string line in lines)
            Program.Play(line);
    }

    [Fact]
    public void MenuLoadsEachLevelAndQuits()
    {
        Play("LoadLevel2");
        Assert.Equal(2, Program.scene);
        var log = new StringWriter();
        // Debug.Log writes to the console, so redirecting it captures the quit message.
        System.Console.SetOut(log);
        // Escape is held only for the first of the five frames in 0.1 s, which is enough to reach
        // scene 0. QuitGame is then answered by the menu.
        Play("LoadLevel1", "key Escape", "0.1", "QuitGame");
        Assert.Equal(0, Program.scene);
        Assert.True(Engine.quit);
        Assert.Contains("Game Quit", log.ToString());
    }

    [Fact]
    public void HeldButtonsDriveAndTurnAtTheTerrainSpeeds()
    {
        // Net driving is 1 s forward minus 0.4 s back, which gives 3 units. The body turns 50
        // degrees left, then 25 right, ending at 335. The base turns only in the final half
        // second, reaching 25. These numbers fit 5 units and 50 degrees per second.
        Play("LoadLevel1", "StartMovingForward", "1", "StopMovingForward", "StartMovingBackward", "0.4",
            "StopMovingBackward", "StartTurningLeft", "1", "StopTurningLeft", "StartBothTurningRight", "0.5");
        Assert.Equal(3f, Program.excavator.position.y, 0.01f);
        Assert.Equal(335f, Program.body.localEulerAngles.z, 0.01f);
        Assert.Equal(25f, Program.basePart.localEulerAngles.z, 0.01f);
    }

    [Fact]
    public void WithoutATerrainAssetTheMachineStaysStill()
    {
        Play("LoadLevel1");
        // The asset is removed after loading but before the first frame runs.
        Program.driveUI.terrainData = null;
        Play("StartMovingForward", "StartBothTurningLeft", "1");
        Assert.Equal(0f, Program.excavator.position.y);
        Assert.Equal(0f, Program.basePart.localEulerAngles.z);
    }

    [Fact]
    public void LevelTwoDrivesAtItsOwnTerrainSpeeds()
    {
        // One second at level 2's speeds gives exactly 2 units and 20 degrees.
        Play("LoadLevel2", "StartMovingForward", "StartTurningRight", "1");
        Assert.Equal(2f, Program.excavator.position.y, 0.01f);
        Assert.Equal(20f, Program.body.localEulerAngles.z, 0.01f);
    }

    [Fact]
    public void ArmButtonsRotateUntilTheirLimits()
    {
        Play("LoadLevel1", "BoomUpStart", "StickDownStart", "BucketOpenStart", "2", "BucketOpenStop", "BucketCurlStart", "0.5");
        Assert.InRange(Program.boom.localEulerAngles.y, 329.3f, 330.1f);
        Assert.InRange(Program.stick.localEulerAngles.y, 29.9f, 30.7f);
        Assert.InRange(Program.bucket.localEulerAngles.y, 24.9f, 25.7f);
    }

    [Fact]
    public void UpOrCurlWinsAndAnUnassignedPartIsSkipped()
    {
        Play("LoadLevel1");
        // Both curl and open are held; the bucket ends at 345, which is curl's direction. The
        // missing stick raises no error.
        Program.arm.stick = null;
        Play("StickUpStart", "BucketCurlStart", "BucketOpenStart", "0.5");
        Assert.Equal(345f, Program.bucket.localEulerAngles.y, 0.01f);
    }

    [Fact]
    public void KeyboardAxesMoveForwardAndTurn()
    {
        // One second of each axis yields a 50-degree yaw and a 5-unit move, the same rates as the
        // drive buttons.
        Play("LoadLevel1", "axis Horizontal 1", "1", "axis Horizontal 0", "axis Vertical 1", "1");
        Assert.Equal(5f, Program.excavator.position.z, 0.01f);
        Assert.Equal(50f, Program.excavator.localEulerAngles.y, 0.01f);
    }

    [Fact]
    public void KeyboardAxesYawAndPitchTheCameraRig()
    {
        // The same axes pitch the rig to 310, which is minus 50, and yaw it to 50, with no roll.
        Play("LoadLevel1", "axis Horizontal 1", "axis Vertical 1", "1");
        var angles = Program.cameraRig.localEulerAngles;
        Assert.Equal(310f, angles.x, 0.01f);
        Assert.Equal(50f, angles.y, 0.01f);
        Assert.Equal(0f, angles.z, 0.01f);
    }

    [Fact]
    public void NumberKeysSwitchCameras()
    {
        // The first frames run Start, after which the cabin camera has the higher priority.
        Play("LoadLevel1", "0.1");
        Assert.Equal((10, 0), (Program.cabinCam.Priority, Program.thirdPersonCam.Priority));
        Play("key Alpha2", "0.1");
        Assert.Equal((0, 10), (Program.cabinCam.Priority, Program.thirdPersonCam.Priority));
        Play("key Alpha1", "0.1");
        Assert.Equal((10, 0), (Program.cabinCam.Priority, Program.thirdPersonCam.Priority));
    }

    [Fact]
    public void AnObstacleMakesTheIndicatorFlash()
    {
        // Start must run before the indicator reads as hidden.
        Play("LoadLevel1", "0.1");
        Assert.False(Program.indicator.gameObject.activeSelf);
        bool[] seen = new bool[3];
        Play("enter Obstacle");
        seen[0] = Program.indicator.gameObject.activeSelf;
        Play("0.4");
        seen[1] = Program.indicator.gameObject.activeSelf;
        Play("0.3");
        seen[2] = Program.indicator.gameObject.activeSelf;
        Assert.Equal(new[] { true, false, true }, seen);
    }

    [Fact]
    public void OtherTagsAreIgnoredAndLeavingHidesTheIndicator()
    {
        // A Player tag neither shows nor hides the indicator. Once Obstacle leaves, it stays
        // hidden through a further second of frames.
        Play("LoadLevel1", "0.1", "enter Player");
        Assert.False(Program.indicator.gameObject.activeSelf);
        Play("enter Obstacle", "exit Player");
        Assert.True(Program.indicator.gameObject.activeSelf);
        Play("exit Obstacle", "1");
        Assert.False(Program.indicator.gameObject.activeSelf);
    }
}

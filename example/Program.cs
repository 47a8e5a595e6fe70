/*
 * Builds a scene by index from fresh objects, then reads console lines until end of input or a
 * quit request, and prints a state line after each. Play turns each line into one of several
 * actions: fixed 0.02-second frames, a key press, an axis value, a trigger enter or exit with a
 * tagged collider, or a call by name to public methods. A scene change asked for through
 * Engine.sceneToLoad is applied after every frame and again after the line. The static fields hold
 * the current level's parts so State and the tests can read them.
 */
using System;
using System.Reflection;
using Unity.Cinemachine;
using UnityEngine;

/// <summary>
/// The host's part, which Unity plays: builds the scene that is asked for as the scenes hold it,
/// then turns typed lines into frames, input and UI events, and prints the state after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// A typed number of seconds becomes whole frames of this length. For example, 0.1 gives 5
    /// frames, and a value under half a frame gives none.
    /// </summary>
    public const float frameTime = 0.02f;

    /// <summary>
    /// 0 is the main menu; any other index builds the excavator level in Load.
    /// </summary>
    public static int scene;
    public static ExcavatorDriveUI driveUI;
    public static ExcavatorArmControlUI arm;
    /// <summary>
    /// These are reassigned on each level load. In scene 0 they still point at the last level's
    /// objects, which Engine.Clear has already dropped from the scene.
    /// </summary>
    public static Transform excavator, basePart, body, boom, stick, bucket, indicator, cameraRig;
    public static CinemachineCamera cabinCam, thirdPersonCam;

    static void Main()
    {
        Start();
        Console.WriteLine(State());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Play(line));
    }

    /// <summary>
    /// Starts the game afresh in the main menu.
    /// </summary>
    public static void Start()
    {
        // Axis values persist between frames, so they are cleared here. Pressed keys are cleared
        // by every frame step instead.
        Engine.axes.Clear();
        Engine.quit = false;
        Load(0);
    }

    static void Load(int index)
    {
        // Without this, the old scene's behaviours and coroutines would keep running alongside the
        // new ones.
        Engine.Clear();
        scene = index;
        if (index == 0)
        {
            new GameObject().AddComponent<MainMenu>();
            return;
        }

        var machine = new GameObject();
        excavator = machine.transform;
        basePart = new GameObject().transform;
        body = new GameObject().transform;
        boom = new GameObject().transform;
        stick = new GameObject().transform;
        bucket = new GameObject().transform;
        indicator = new GameObject().transform;

        // Every script of the machine shares this one object, so a trigger message sent to the
        // scene reaches the DangerTrigger here.
        driveUI = machine.AddComponent<ExcavatorDriveUI>();
        driveUI.terrainData = new TerrainData();
        // Level 2 differs from level 1 only in these two terrain speeds.
        if (index == 2)
        {
            driveUI.terrainData.moveSpeed = 2f;
            driveUI.terrainData.turnSpeed = 20f;
        }
        // The turn target and the body part are the same transform.
        driveUI.turnTarget = body;
        driveUI.basePart = basePart;
        driveUI.bodyPart = body;
        machine.AddComponent<ExcavatorDrive>();
        arm = machine.AddComponent<ExcavatorArmControlUI>();
        arm.boom = boom;
        arm.stick = stick;
        arm.bucket = bucket;
        machine.AddComponent<DangerTrigger>().dangerIndicator = indicator;

        cabinCam = new GameObject().AddComponent<CinemachineCamera>();
        thirdPersonCam = new GameObject().AddComponent<CinemachineCamera>();
        var rig = new GameObject();
        cameraRig = rig.transform;
        rig.AddComponent<KeyboardCameraControl>().cineCamera = thirdPersonCam;
        var cameraSwitch = new GameObject().AddComponent<CameraSwitchVirtual>();
        cameraSwitch.cabinCam = cabinCam;
        cameraSwitch.thirdPersonCam = thirdPersonCam;
    }

    /// <summary>
    /// Carries out one typed line and returns the state line that follows it.
    /// </summary>
    public static string Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return State();
        if (float.TryParse(words[0], out float seconds))
        {
            for (int frame = (int)MathF.Round(seconds / frameTime); frame > 0; frame--)
            {
                Engine.Step(frameTime);
                // Load resets sceneToLoad through Engine.Clear, so the remaining frames of this
                // line run in the new scene.
                if (Engine.sceneToLoad is int asked) Load(asked);
            }
        }
        else if (words[0] == "key")
            Engine.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
        else if (words[0] == "axis")
            Engine.axes[words[1]] = float.Parse(words[2]);
        else if (words[0] == "enter" || words[0] == "exit")
        {
            // The new object has no behaviour, so frames never update it; it only carries the tag
            // to the trigger methods.
            var other = new GameObject { tag = words[1] }.AddComponent<Collider>();
            Engine.Send(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", BindingFlags.NonPublic, other);
        }
        else if (!Engine.Send(words[0], BindingFlags.Public))
            return "nothing in scene " + scene + " answers " + words[0];
        if (Engine.sceneToLoad is int index) Load(index);
        return State();
    }

    /// <summary>
    /// Euler angles come out in 0..360, so a turn of minus 25 degrees reads 335. The arm parts
    /// report only their y angle.
    /// </summary>
    static string State()
    {
        if (Engine.quit)
            return "quit";
        if (scene == 0)
            return "scene 0: main menu";
        return $"scene {scene}: excavator {excavator.position} {excavator.localEulerAngles}, base {basePart.localEulerAngles}, " +
            $"body {body.localEulerAngles}, boom {boom.localEulerAngles.y:F1}, stick {stick.localEulerAngles.y:F1}, " +
            $"bucket {bucket.localEulerAngles.y:F1}, camera rig {cameraRig.localEulerAngles}, " +
            $"cabin {cabinCam.Priority}, third-person {thirdPersonCam.Priority}, danger {(indicator.gameObject.activeSelf ? "on" : "off")}";
    }
}

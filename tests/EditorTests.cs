/*
 * Drives the target editor scene through the shared World helpers. OpenEditor builds a scene
 * holding every object Control_TE looks up, then runs one frame. Add, Stick and Tap turn popup
 * choices, joystick deflection and screen taps into frames. Each test reads the editor back
 * through the control field, which every OpenEditor call reassigns. A second OpenEditor in the
 * same test therefore starts a fresh scene while static Globals and whatever Save stored remain,
 * which is how saving and reloading are checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The target editor: adding, selecting, moving, limits, saving and loading.</summary>
public class EditorTests : World
{
    /// <summary>
    /// Reassigned by each OpenEditor call; the helpers and assertions always reach the latest scene
    /// through it.
    /// </summary>
    Control_TE control;
    /// <summary>
    /// Kept so the first test can still reach the camera-feed texture on it after the menu button
    /// leaves the scene.
    /// </summary>
    GameObject background;

    void OpenEditor()
    {
        // Set before Scene runs, so the game type is already in place for anything the new scene
        // reads while starting.
        Globals.gameType = GameType.TARGETSEDIT;
        Scene(() =>
        {
            MainCamera(new Vector3(0, 1, 0));
            control = Make<Control_TE>("Controller");
            // Fills addBtn, deleteBtn, menuBtn, saveBtn, resetBtn and moveRotateBtn by reflection,
            // each with a plain object of that name. Each field must be named exactly as the
            // string plus Btn, or GetField returns null and the SetValue call throws.
            foreach (string b in new[] { "add", "delete", "menu", "save", "reset", "moveRotate" })
                typeof(Control_TE).GetField(b + "Btn").SetValue(control, Obj(b));
            control.orientation = Make<Orientation_TE>("Orientation").gameObject;
            control.background = background = Make<GUITexture>("Background").gameObject;
            background.AddComponent<Backgrou>();
            control.joystickLeft = Make<EasyJoystick>("Left");
            control.joystickRight = Make<EasyJoystick>("Right");
            control.tSelector = Popup("Targets", null);
            control.tSelector.eventReceiver = control.gameObject;
            control.targetDisplay = Make<UILabel>("Display");
            // Eleven prefabs, T0 to T10, where the tag at each index is that type's tag. The mType
            // values 8 and 9 expected in the limits test are the indices of the Balloon and
            // Unbreakable entries here.
            string[] tags = { "Target", "Target", "Target", "Sign", "Sign", "Sign", "Explosive", "Explosive", "Balloon", "Unbreakable", "Target" };
            control.targets = tags.Select((t, i) =>
            {
                var g = Engine.Prefab("T" + i);
                g.tag = t;
                // A collider of radius 1.5 is what a tap picks, so taps near a target straight
                // ahead still select it.
                g.AddComponent<Collider>().radius = 1.5f;
                return g;
            }).ToArray();
            control.tIndicator = Obj("Indicator");
            // Eight tooltip labels, the count the tooltip test expects before the first one goes.
            control.tooltips = Enumerable.Range(0, 8).Select(i => Make<UILabel>("Tip" + i)).ToArray();
            Make<UISprite>("MRBackground");
        }, 6);
        // One frame lets the new components start before any test step runs.
        Engine.Frame();
    }

    /// <summary>
    /// The popup selection is made inside its own frame, so the change is processed before the Add
    /// clicks that follow it.
    /// </summary>
    void Add(string type, int times = 1)
    {
        Engine.Frame(() => control.tSelector.selection = type);
        for (int i = 0; i < times; i++)
            Click(control.addBtn.transform);
    }

    void Stick(EasyJoystick stick, float x, float y, int frames)
    {
        // Holds the stick at (x, y) for the given frames, then centres it and runs one more frame
        // so the release is seen before the next step. In the first test, 25 frames at x = 1 move
        // a target from x 0 to 1.
        stick.JoystickAxis = new Vector2(x, y);
        Engine.Frames(frames);
        stick.JoystickAxis = new Vector2(0, 0);
        Engine.Frame();
    }

    /// <summary>A tap, and the frame after it that shows the selection.</summary>
    void Tap(float x, float y)
    {
        // Coordinates are screen pixels. The tests treat (400, 240) as a hit on a target straight
        // ahead, and x 159 or y 96 as too close to the edge to count.
        Engine.Tap(x, y);
        Engine.Frames(2);
    }


    [Fact]
    public void ATargetIsAddedInFrontMovedSavedAndFoundAgainOnTheNextVisit()
    {
        OpenEditor();
        // Seven types are offered by default; with signs unlocked, the third test counts ten.
        Assert.Equal(new[] { "Target 1", "Target 2", "Target 3", "Duck", "Explosives", "Balloons", "Zombies" }, control.tSelector.items);
        Add("Target 1");
        GameObject target = control.currentObject.mObject;
        // A new target is placed 10 units ahead of the camera at height 0 and faces back toward
        // it, with forward (0, 0, -1).
        Assert.Equal(new Vector3(0, 0, 10), Round(target.transform.position, 2));
        Assert.Equal(new Vector3(0, 0, -1), Round(target.transform.forward, 2));
        // The display reads selected position over total: 1/1 here, and 0/1 after reopening, when
        // nothing is selected.
        Assert.Equal("1/1", control.targetDisplay.text);
        // The indicator floats 2 units above the selected target.
        Assert.Equal(new Vector3(0, 2, 10), Round(control.tIndicator.transform.position, 2));
        Stick(control.joystickLeft, 1, 0, 25);
        Assert.Equal(1f, Round(target.transform.position, 2).x);
        // Saving here is what lets the next OpenEditor find the target again, unselected.
        Click(control.saveBtn.transform);

        OpenEditor();
        Assert.Equal("0/1", control.targetDisplay.text);
        // A tap at (440, 240) reselects the reloaded target, so the display becomes 1/1.
        Tap(440, 240);
        Assert.Equal("1/1", control.targetDisplay.text);
        // Up on the left stick moves the target along z, not y: z passes 10.5 while y stays 0.
        Stick(control.joystickLeft, 0, 1, 25);
        Assert.True(control.currentObject.mObject.transform.position.z > 10.5f);
        Assert.Equal(0f, Round(control.currentObject.mObject.transform.position, 2).y);
        // No logged line up to this point may mention an Exception.
        Assert.DoesNotContain(Engine.log, l => l.Contains("Exception"));
        // Reset returns the target to its placed position (0, 0, 10), undoing both earlier moves.
        Click(control.resetBtn.transform);
        Assert.Equal(new Vector3(0, 0, 10), Round(control.currentObject.mObject.transform.position, 2));

        // Menu goes to level 3 and stops the camera feed on the background.
        Click(control.menuBtn.transform);
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(((WebCamTexture)background.GetComponent<GUITexture>().texture).isPlaying);
        OpenEditor();
        // The main menu button, made here in the reopened editor, leads to level 0.
        Click(Make<MenuBtn_TE>("MainMenu"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TwentyTargetsAtMostAndBalloonsAndZombiesFourTogetherWithDeletedOnesGivingBackTheirPlace()
    {
        OpenEditor();
        // Balloons and zombies share a limit of four. Three balloons plus two zombies is five
        // requests, so one of them is refused and the display reads 4/4.
        Add("Balloons", 3);
        Add("Zombies", 2);
        Assert.Equal("4/4", control.targetDisplay.text);
        // Deleting the selected object leaves nothing selected and drops the total to 3.
        Click(control.deleteBtn.transform);
        Engine.Frame();
        Assert.Null(control.currentObject);
        Assert.Equal("0/3", control.targetDisplay.text);
        // Only one of these two balloons fits, bringing the total back to 4 with a balloon, mType
        // 8, selected.
        Add("Balloons", 2);
        Assert.Equal("4/4", control.targetDisplay.text);
        Assert.Equal(8, control.currentObject.mType);
        // Deleting that balloon frees the place, and a zombie, mType 9, takes it.
        Click(control.deleteBtn.transform);
        Add("Zombies");
        Assert.Equal(9, control.currentObject.mType);
        Assert.Equal("4/4", control.targetDisplay.text);

        // Twenty Duck requests on top of the four existing objects stop at twenty in all, so 16
        // are placed and 4 refused.
        Add("Duck", 20);
        Assert.Equal("20/20", control.targetDisplay.text);
        Assert.Equal(20, control.totalTargets);
    }

    [Fact]
    public void EachOfferedTypeIsAddedAndShownByItsPopupName()
    {
        // Signs are unlocked before the scene is built, so the popup offers all ten types counted
        // at the end.
        Globals.unlocks.signs = true;
        OpenEditor();
        foreach (string type in control.tSelector.items.ToList())
        {
            Add(type);
            // Each pass sets the popup to Target 1 and then taps the newest target straight ahead.
            // The tap must switch the popup back to that target's own name.
            Engine.Frame(() => control.tSelector.selection = "Target 1");
            Tap(400, 240);
            Assert.Equal(type, control.tSelector.selection);
        }
        Assert.Equal(10, control.totalTargets);
    }

    [Fact]
    public void TapsNearTheEdgesAreIgnoredAMissClearsAndTheRightStickStepsThroughTheTargets()
    {
        OpenEditor();
        Add("Target 1");
        Add("Target 2");
        // 100 frames to the right move the selected Target 2 aside, leaving Target 1 alone
        // straight ahead for the later tap.
        Stick(control.joystickLeft, 1, 0, 100);
        // Taps at x 159 and at y 96 fall in the edge margins and change nothing, so the display
        // stays 2/2.
        Tap(159, 240);
        Tap(400, 96);
        Assert.Equal("2/2", control.targetDisplay.text);
        // A tap that hits nothing clears the selection, giving 0/2.
        Tap(400, 300);
        Assert.Equal("0/2", control.targetDisplay.text);
        Tap(400, 240);
        Assert.Equal("1/2", control.targetDisplay.text);

        // Holding the right stick for three frames steps only once, from 1/2 to 2/2. The stick
        // must be centred before the next push counts, and that push wraps around to 1/2.
        control.joystickRight.JoystickAxis = new Vector2(1, 0);
        Engine.Frames(3);
        Assert.Equal("2/2", control.targetDisplay.text);
        control.joystickRight.JoystickAxis = new Vector2(0, 0);
        Engine.Frame();
        control.joystickRight.JoystickAxis = new Vector2(1, 0);
        Engine.Frame();
        Assert.Equal("1/2", control.targetDisplay.text);
    }

    [Fact]
    public void RotateModeTurnsTheTargetAndResetTurnsItBack()
    {
        OpenEditor();
        Add("Target 1");
        // Rotate mode switches the button's background sprite to ReloadBtn.
        Click(control.moveRotateBtn.transform);
        Assert.Equal("ReloadBtn", GameObject.Find("MRBackground").GetComponent<UISprite>().spriteName);
        Quaternion start = control.currentObject.mObject.transform.rotation;
        // In rotate mode the same stick turns the target in place: its position stays (0, 0, 10)
        // while its forward changes.
        Stick(control.joystickLeft, 1, 0, 30);
        Assert.Equal(new Vector3(0, 0, 10), Round(control.currentObject.mObject.transform.position, 2));
        Assert.NotEqual(Round(start * Vector3.forward, 2), Round(control.currentObject.mObject.transform.forward, 2));
        Click(control.resetBtn.transform);
        Assert.Equal(Round(start * Vector3.forward, 2), Round(control.currentObject.mObject.transform.forward, 2));
    }

    [Fact]
    public void TooltipsGoWhenTurnedOffOrAfterSixSecondsAndTheBannerMovesUpOnce()
    {
        // With tooltips on, all eight tips survive 299 frames and one is gone 3 frames later. Set
        // against the six seconds in the test name, this puts 50 frames in a second.
        Globals.showTooltips = 1;
        OpenEditor();
        Engine.Frames(299);
        Assert.Equal(8, Named("Tip").Count());
        Engine.Frames(3);
        Assert.Equal(7, Named("Tip").Count());
        Engine.Frames(10);
        // The banner move is logged exactly once by the end of these frames.
        Assert.Equal(1, Logged("Activity moveAdUp"));

        // Reopening with tooltips off removes every tip within a frame.
        Globals.showTooltips = 0;
        OpenEditor();
        Engine.Frame();
        Assert.Empty(Named("Tip"));
    }
}

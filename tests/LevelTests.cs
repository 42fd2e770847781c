/*
 * xUnit tests that load gameplay scenes through the Play base class, drive them with scripted
 * commands such as wait, click, press, drag and release, and then check which objects are shown,
 * transforms, text meshes, the static CharterScript.speed and the captured log. Each test starts
 * with Level(n), which builds a new Player and loads scene n, and several tests call it again
 * midway to start over from a freshly loaded scene. Statics such as CharterScript.speed and
 * PlaneControl.taskcomplete are read or set directly, so the values they hold are shared with the
 * scene's scripts.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void PassengersBoardThenTheCameraFollowsTheVehicle()
    {
        Level(2);
        var passenger = Obj("passenger1").transform;
        var boardingAt = passenger.position;
        // Right after loading, before anyone has boarded, the vehicle's speed reads 80.
        Assert.Equal(80, CharterScript.speed);
        // Boarding happens between 3.8 and 4.1 seconds: before it the passenger stands still with
        // its animator off, and after it the animator runs, the passenger moves and the speed
        // drops to 0.
        Run("wait 3.8");
        Assert.False(passenger.GetComponent<Animator>().enabled);
        Assert.Equal(boardingAt, passenger.position);
        Run("wait 0.3");
        Assert.True(passenger.GetComponent<Animator>().enabled);
        Assert.NotEqual(boardingAt, passenger.position);
        Assert.Equal(0, CharterScript.speed);
        Assert.False(Shown("speedmeter"));
        // After another 7.5 seconds the passenger is hidden, the flying controls and speed meter
        // appear, and the camera sits 50 units behind the vehicle along z.
        Run("wait 7.5");
        Assert.False(Shown("passenger1"));
        Assert.True(Shown("fly") && Shown("speedmeter"));
        Assert.Equal(Obj("vehicle").transform.position + new Vector3(0, 0, -50), Camera.main.transform.position);
    }

    [Fact]
    public void TheLeverAndTheSpeedButtonsDriveTheVehicleAlongThePath()
    {
        Level(2);
        var vehicle = Obj("vehicle").transform;
        // A forward.x of 0.707, about the square root of one half, means the vehicle starts turned
        // 45 degrees away from its later heading.
        Assert.Equal(0.707f, vehicle.forward.x, 3);
        Run("wait 4.1");
        // By 4.1 seconds it has reached x 0 and its heading has no x component left.
        Assert.Equal(0, vehicle.position.x, 0.1);
        Assert.Equal(0, vehicle.forward.x, 0.01);
        Run("click fast", "wait 1");
        // These speeds are the exact results of each button over the given wait, so changing the
        // button rate or the timing changes both numbers.
        Assert.Equal(61, CharterScript.speed);
        Run("click slow", "wait 0.5");
        Assert.Equal(31, CharterScript.speed);
        // Reloading scene 2 resets the speed so the lever is tested from rest.
        Level(2);
        Run("wait 4.1", "press lever", "drag 40");
        // A 40-pixel drag moves the lever up to 0.8 and sets a speed of 600; one second after
        // release the speed is 5500 and the meter shows 550, a tenth of it.
        Assert.Equal(0.8f, Obj("lever").transform.localPosition.y, 3);
        Assert.Equal(600, CharterScript.speed);
        Run("release", "wait 1");
        Assert.Equal(5500, CharterScript.speed);
        Assert.Equal("550", Get<TextMesh>("speedmeter").text);
        // Dragging 70 pixels down puts the lever below centre at -0.592, and the speed keeps
        // falling over the next 0.1 seconds.
        Run("press lever", "drag -70");
        Assert.Equal(-0.592f, Obj("lever").transform.localPosition.y, 3);
        Assert.True(CharterScript.speed < 5500);
        Run("wait 0.1");
        Assert.True(CharterScript.speed < 5000);
        Level(2);
        var only = Obj("waypoint1");
        // With a single waypoint the vehicle must still end exactly on it without logging any
        // error.
        Get<CharterScript>("vehicle").Targets = new[] { only };
        Run("wait 3");
        Assert.Equal(only.transform.position, Obj("vehicle").transform.position);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Fact]
    public void StoppingAfterTheEndWinsAndOverrunningFails()
    {
        PlayerPrefs.SetInt("LevelOpen", 1);
        Level(2);
        Run("wait 12", "press lever", "drag 40", "release", "wait 1");
        // The "Show Text" line must be logged before "Start o ja oya".
        Assert.True(log.ToString().IndexOf("Show Text") < log.ToString().IndexOf("Start o ja oya"));
        Assert.Equal(1, Count("apply breaks"));
        Assert.True(Shown("braketext"));
        // Pulling the lever back after the end stops the vehicle, brings out the traveller away
        // from x 15 and parks the camera at z 4950.
        Run("press lever", "drag -70", "release", "wait 2");
        Assert.Equal(0, CharterScript.speed);
        Assert.True(Shown("traveller1"));
        Assert.NotEqual(15, Obj("traveller1").transform.position.x);
        Assert.False(Shown("braketext") || Shown("innercamera1") || Shown("success"));
        Assert.Equal(new Vector3(0, 0, 4950), Camera.main.transform.position);
        Run("wait 7");
        Assert.True(Shown("success"));
        Assert.Equal(1, Count("Animation at Ending Point"));
        // A won level freezes time and raises LevelOpen from 1 to 2.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));

        Level(3);
        // The same input on scene 3 overruns the end, plays the crash sound once and shows the
        // failed dialog.
        Run("wait 12", "press lever", "drag 40", "release", "wait 3");
        Assert.Equal(1, Count("speaker: Main Camera plays crash once"));
        Assert.True(Shown("failed"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheClockRunsOutIntoTheTimeUpDialogUnlessTheLevelIsWon()
    {
        Level(2);
        // After the 0.05-second load wait 79.95 seconds remain, shown as 79, so the remaining time
        // is rounded down.
        Assert.Equal("79 / 80", Get<TextMesh>("time").text);
        // While taskcomplete is set the time-up dialog stays hidden even past 80 seconds; clearing
        // it shows the dialog within one short wait, with the clock at 0.
        PlaneControl.taskcomplete = true;
        Run("wait 80");
        Assert.False(Shown("timesup"));
        PlaneControl.taskcomplete = false;
        Run("wait 0.05");
        Assert.True(Shown("timesup"));
        Assert.Equal("0 / 80", Get<TextMesh>("time").text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheClockAndResumeCarriesOn()
    {
        Level(2);
        Run("wait 1", "click pause", "wait 2");
        Assert.True(Shown("paused"));
        Assert.False(Shown("controls"));
        Assert.Contains("ads: show banner", log.ToString());
        // Only the 1.05 seconds before the pause count, leaving 78.95, shown as 78; two more
        // seconds after resuming leave 76.95, shown as 76.
        Assert.Equal("78 / 80", Get<TextMesh>("time").text);
        Run("click resume", "wait 2");
        Assert.False(Shown("paused"));
        Assert.True(Shown("controls"));
        Assert.Equal("76 / 80", Get<TextMesh>("time").text);
    }

    [Fact]
    public void DialogButtonsRestartGoToTheMenuOrLoadTheNextLevel()
    {
        Level(2);
        Get<GameDialogs>("Main Camera").Dia_GameOver();
        Assert.True(Shown("gameover"));
        Assert.Equal(1, Count("ads: show interstitial interstitial-game-end"));
        Run("click restart", "wait 0.05");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(Shown("gameover"));
        Run("click pause", "click main", "wait 0.05");
        // The main-menu button of the pause dialog loads scene 0.
        Assert.Equal(0, Application.loadedLevel);

        Level(6);
        Get<GameDialogs>("Main Camera").Dia_Success();
        // Next from scene 6 asks for scene 7, which the host does not list, so an error is logged
        // and scene 6 stays loaded.
        Run("click next", "wait 0.05");
        Assert.Equal(6, Application.loadedLevel);
        Assert.Contains("Error: Level '7' couldn't be loaded", log.ToString());

        Get<GameDialogs>("Main Camera").Btn_Next();
        Run("wait 0.05");
        Assert.Equal(6, Application.loadedLevel);
        Level(2);
        Get<GameDialogs>("Main Camera").Btn_Next();
        Run("wait 0.05");
        // From scene 2, Next loads scene 3.
        Assert.Equal(3, Application.loadedLevel);
        Get<GameDialogs>("Main Camera").Btn_Main();
        Run("wait 0.05");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TheHornSoundsAndTheCameraButtonCyclesTheInnerCameras()
    {
        Level(2);
        Run("click horn");
        // One click both plays the horn once on the main camera and starts the horn source, which
        // is set not to loop, at full volume.
        Assert.Equal(1, Count("speaker: Main Camera plays horn once"));
        var horn = Get<AudioSource>("horn");
        Assert.Equal(1, Count("speaker: horn plays horn"));
        Assert.Equal("horn", horn.clip.name);
        Assert.False(horn.loop);
        Assert.Equal(1, horn.volume);
        string[] inner = { "innercamera1", "innercamera2", "innercamera3" };
        // The camera button shows the inner cameras one at a time in order, and a fourth click
        // hides all of them, which the empty string expects.
        foreach (var expected in inner.Append(""))
        {
            Run("click camera");
            Assert.Equal(expected, string.Join(",", inner.Where(Shown)));
        }
    }

    [Fact]
    public void OnAndroidTheLeverFollowsTouchesAndATouchPauses()
    {
        // On Android the exit dialog plug-in is created at start, and touches drive the lever to
        // the same 0.8 and 600 as mouse input does.
        Level(2, android: true);
        Assert.Contains("android plug-in: com.unity.exitdialog.MainActivity.CreateExitDialog()", log.ToString());
        Run("wait 4.1", "press lever", "drag 40", "release");
        Assert.Equal(0.8f, Obj("lever").transform.localPosition.y, 3);
        Assert.Equal(600, CharterScript.speed);
        Run("click pause");
        Assert.True(Shown("paused"));
    }
}

/*
 * Tests for the smaller scripts, each run in a loaded scene: which plane the saved choice shows,
 * the level labels that show and then go, stretching for another screen shape, re-enabling an
 * animator, path gizmos, body recolouring, blinking brake text and the Utils scaling and back-key
 * helpers.
 */
using UnityEngine;
using Xunit;

public class ScriptTests : Play
{
    [Fact]
    public void GamePlayShowsTheSavedPlane()
    {
        Level(2);
        // A saved Plane of 0 shows plane2, and 1 shows plane1.
        Assert.True(Shown("plane2"));
        Assert.False(Shown("plane1"));
        PlayerPrefs.SetInt("Plane", 1);
        Level(2);
        Assert.True(Shown("plane1"));
        Assert.False(Shown("plane2"));
    }

    [Fact]
    public void LevelDisplayAndLevelNumberShowTheLevelThenGo()
    {
        Level(3);
        // Scene 3 is labelled level2, one less than its scene index; the display object is
        // destroyed after a second and the number is hidden by three.
        Assert.Equal("level2", Get<SpriteRenderer>("leveldisplay").sprite.name);
        Assert.Equal("level2", Get<TextMesh>("levelnumber").text);
        Run("wait 1");
        Assert.DoesNotContain(Engine.objects, o => o.name == "leveldisplay");
        Assert.True(Shown("levelnumber"));
        Run("wait 2");
        Assert.False(Shown("levelnumber"));
    }

    [Fact]
    public void MultiResGameObjectStretchesXOnAnotherScreenShape()
    {
        Screen.width = 1600;
        Screen.height = 600;
        Level(2);
        var pause = Obj("pause").transform;
        // Going from 800x480 to 1600x600 widens the aspect by 1.6, so x is stretched: 7 becomes
        // 11.2 and the x scale becomes 1.6, while y is left as it is.
        Assert.Equal(11.2f, pause.localPosition.x, 3);
        Assert.Equal(4, pause.localPosition.y);
        Assert.Equal(1.6f, pause.localScale.x, 3);
        Assert.Equal(1, pause.localScale.y);
    }

    [Fact]
    public void NewBehaviourScriptTurnsTheAnimatorBackOn()
    {
        Level(2);
        Get<Animator>("bystander").enabled = false;
        Run("wait 0.02");
        Assert.True(Get<Animator>("bystander").enabled);
    }

    [Fact]
    public void PathShowDrawsALineBetweenConsecutiveWaypoints()
    {
        Level(2);
        Engine.DrawGizmos();
        // Three waypoints give two lines, one for each consecutive pair.
        Assert.Equal(1, Count("gizmos: line (0.0, 0.0, 100.0) to (0.0, 0.0, 12000.0)"));
        Assert.Equal(1, Count("gizmos: line (0.0, 0.0, 12000.0) to (3000.0, 0.0, 15000.0)"));
        Assert.Equal(2, log.ToString().Split('\n').Count(l => l.StartsWith("gizmos:")));
    }

    [Fact]
    public void ShiftRecoloursTheBodyInSceneTwoOnly()
    {
        Level(2);
        var materials = Get<Renderer>("plane2").materials;
        Assert.Equal(materials, Get<shift>("plane2").materials);
        // In scene 2 materials 3 and 4 turn yellow with the shift texture while material 5 stays
        // white; in scene 3 nothing is recoloured.
        Assert.Equal(Color.yellow, materials[3].color);
        Assert.Equal(Color.yellow, materials[4].color);
        Assert.Equal("shift", materials[3].mainTexture.name);
        Assert.Equal(Color.white, materials[5].color);
        Level(3);
        Assert.Equal(Color.white, Get<Renderer>("plane2").materials[3].color);
    }

    [Fact]
    public void TheBrakeTextBlinks()
    {
        Level(2);
        Obj("braketext").SetActive(true);
        var text = Get<TextMesh>("braketext");
        // Over about 1.25 seconds the text goes from white to light green to red and back to light
        // green.
        Run("wait 0.4");
        Assert.Equal(Color.white, text.color);
        Run("wait 0.2");
        Assert.Equal(new Color(0.5f, 1, 0.5f), text.color);
        Run("wait 0.35");
        Assert.Equal(Color.red, text.color);
        Run("wait 0.3");
        Assert.Equal(new Color(0.5f, 1, 0.5f), text.color);
    }

    [Fact]
    public void UtilsScalesToTheScreenAndSeesTheBackKey()
    {
        Screen.width = 1600;
        Screen.height = 960;
        // 1600 is twice 800 and 960 twice 480, so 200 becomes 400 and 120 becomes 240.
        Assert.Equal(new[] { 400f, 400f, 240f, 240f }, new[] { Utils.getX(200), Utils.percX(200), Utils.getY(120), Utils.percY(120) });
        Input.keysDown.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        // A frame ends by clearing the pressed keys, so the back key counts only during the frame
        // it went down.
        Engine.Frame();
        Assert.False(new Utils().isBackKeyPressed());
    }
}

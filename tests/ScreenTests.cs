/*
 * Opens the title and controls screens through the Game helper, presses their buttons or runs
 * steps with named inputs, then checks the resulting scene or that the game quits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void TitleButtonsAndKeys()
    {
        Game.Open("Title");
        Game.Get<Button>("Play Button").onClick.Invoke();
        Game.Steps(1);
        Assert.Equal("Level", Game.Scene);
        Game.Open("Title");
        Game.Get<Button>("Controls Button").onClick.Invoke();
        Game.Steps(1);
        Assert.Equal("Controls", Game.Scene);
        Game.Open("Title");
        Assert.True(Game.Quits(() => Game.Get<Button>("Quit Button").onClick.Invoke()));

        // The first 5 steps take no key; mouse button 0 is left to the buttons.
        Game.Open("Title");
        Game.Steps(20, "x", "mouse 0");
        Assert.Equal("Title", Game.Scene);
        Game.Open("Title");
        Game.Steps(5, "x");
        Assert.Equal("Title", Game.Scene);
        // After five steps with x the scene is still Title, yet the next step, with no input
        // given, moves to Level.
        Game.Steps(1);
        Assert.Equal("Level", Game.Scene);
        Game.Open("Title");
        Assert.True(Game.Quits(() => Game.Steps(5, "escape")));
    }

    [Fact]
    public void ControlsScreenWaitsFortySteps()
    {
        Game.Open("Controls");
        Game.Steps(40, "x");
        Assert.Equal("Controls", Game.Scene);
        // Forty steps with x keep Controls, and the forty-first step returns to Title.
        Game.Steps(1);
        Assert.Equal("Title", Game.Scene);
        Game.Open("Controls");
        Assert.True(Game.Quits(() => Game.Steps(40, "escape")));
    }
}

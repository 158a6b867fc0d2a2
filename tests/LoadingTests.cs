/*
 * Loads scene 0 and follows the loading screen frame by frame. After 2.9 s more, the bar reads 3
 * and the label reads 48 %. The menu arrives after 5.7 s but by 6.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void BarGrowsThenMenuLoadsOnce()
    {
        Game.Load(0);
        loading screen = Scenes.Script.GetComponent<loading>();
        Game.Wait(2.9);
        Assert.Equal(3f, screen.LoadingBar.value, 3);
        Assert.Equal("48 %", screen.load.text);
        Assert.Equal(1f, Scenes.Script.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Game.Wait(2.8);
        Assert.Equal(0, Application.loadedLevel);
        Game.Wait(0.4);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Scenes.Script.GetComponent<Mainmainu>().mainPanel.activeSelf);
    }
}

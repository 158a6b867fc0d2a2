/*
 * Ten 0.1 s frames of gameplay, counting the one Load runs, leave _MainTex x at 1 with _BumpMap
 * equal. At time scale 0 the offset stops.
 */
using UnityEngine;
using Xunit;

public class ScrollingTests
{
    [Fact]
    public void OffsetMovesByRateOnBothNamesAndStopsWithTime()
    {
        Game.Load(2);
        Game.Wait(0.9);
        Vector2 offset = Scenes.Water.GetTextureOffset("_MainTex");
        Assert.Equal(1f, offset.x, 3);
        Assert.Equal(0f, offset.y, 3);
        Assert.Equal(offset, Scenes.Water.GetTextureOffset("_BumpMap"));
        Time.timeScale = 0;
        Game.Wait(1);
        Assert.Equal(offset, Scenes.Water.GetTextureOffset("_MainTex"));
    }
}

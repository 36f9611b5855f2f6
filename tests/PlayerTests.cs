using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void PickUps_RaiseCoinsStarsAndHearts()
    {
        GoGoBob.ostalosHP = 2;
        Platform();
        Pickup("coin", 1);
        Pickup("zvezda", 2);
        Pickup("burger", 3);
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(50);
        Assert.Equal("1", Label("coins", 0).text);
        Assert.Equal("1", Label("coins", 1).text);
        Assert.Equal(1, GoGoBob.zvezdochki);
        Assert.Equal(0.6274f, Find("B").GetComponent<Image>().color.a);
        Assert.Equal(3, GoGoBob.ostalosHP);
        Assert.Equal(new[] { true, true, true }, Hearts());
        Assert.Null(Find("coin"));
    }
}

using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void Transition_loads_its_level_five_seconds_after_it_starts()
    {
        GecisCode.level = "LevelSelect";
        Add<GecisCode>();
        Host.Run(4.9f);
        Assert.Equal("GirisEkrani", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }
}

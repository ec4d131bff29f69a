using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void MenuStartRecordsFirstRunAndShowsBanner()
    {
        Open(0);
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.True(AdsManager.Instance.banner);
    }
}

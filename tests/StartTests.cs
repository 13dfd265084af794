using Xunit;

public class StartTests : Play
{
    [Fact]
    public void FirstLevelCountsDownAfterTheIntro()
    {
        Do("tap Level1", "tap Play", "wait 1");
        Assert.Equal("GamePlay", UnityEngine.Engine.sceneName);
        Do("wait 5");
        Assert.Equal("00:59", Text("Time"));
        Do("wait 5");
        Assert.Equal("00:57", Text("Time"));
    }
}

using Xunit;

// PlayerPrefs and the game's singletons are static, as in one play session.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void ExampleLoadsAndPlaysBothScenes()
    {
        Program.Main();
    }
}

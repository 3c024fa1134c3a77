using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void LowestCountRisesOnlyWhenEveryTargetIsScanned()
    {
        Engine.Reset();
        new GameObject("Canvas").AddComponent<ScreenController>();
        GameDetails details = Singleton<GameDetails>.Instance;
        details.init();
        details.createEmpty();

        for (int i = 0; i < 20; i++)
        {
            details.objectScanned("Clutch");
        }
        Assert.Equal(0, details.lowestCount);

        foreach (string target in new[] { "Character_1", "Character_2", "Character_3", "Character_4", "Character_5", "Character_6", "Character_7" })
        {
            details.objectScanned(target);
        }
        Assert.Equal(1, details.lowestCount);
    }
}

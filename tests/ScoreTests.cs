/*
 * Tests the score keeper through a scene host. Each test builds objects with SceneTest helpers,
 * feeds points by touching enemies or calling Score and Penalty, advances frames, and then checks
 * the label text, the static score and penalty, or the loaded level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : SceneTest
{
    [Fact]
    public void LabelShowsTwoKillsLessAPenalty()
    {
        var keeper = Keeper();
        var first = Make<enemy>("enemy", "enemy", -1);
        var second = Make<enemy>("enemy", "enemy", 1);
        first.scorevalue = second.scorevalue = 30;
        Host.Step(Frame);
        Touch(first, "Player");
        Touch(second, "Player");
        keeper.Penalty(20);
        Run(0.2f);
        // Two kills at 30 each give 60, and the 20 penalty leaves 40.
        Assert.Equal("Score=40", keeper.text.text);
    }

    [Fact]
    public void ShownScoreFloorsAtZeroAndResetClearsBoth()
    {
        var keeper = Keeper();
        keeper.Score(10);
        keeper.Penalty(30);
        Host.Step(Frame);
        // A score of 10 less a penalty of 30 would be -20, but the label is expected to floor at
        // 0.
        Assert.Equal("Score=0", keeper.text.text);
        keeper.Reset();
        Host.Step(Frame);
        Assert.Equal((0, 0), (scorekeeper.score, scorekeeper.penalty));
    }

    [Fact]
    public void ReachedTargetSavesProgressAndLoadsTheNextScene()
    {
        Load(2);
        var keeper = Keeper("dif");
        var target = Make<scoretraget>("target");
        target.text = target.gameObject.AddComponent<Text>();
        target.target = 30;
        keeper.Score(20);
        Host.Step(Frame);
        // At 20 of 30 the target label updates, but the scene stays at 2 until the next 10 points
        // reach the target.
        Assert.Equal("target=30", target.text.text);
        Assert.Equal(2, Application.loadedLevel);
        keeper.Score(10);
        Host.Step(Frame);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(5, playerprefsmanager.GetCurrentLevel());
    }
}

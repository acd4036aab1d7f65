/*
 * Plays a fresh Level through typed moves, as the console host would, and checks the state line
 * that Play returns. Where that line does not show a value, the tests read tile fields directly.
 * xUnit builds a new LevelTests for each test, so each test gets its own Level, whose constructor
 * first clears the engine's static state.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    private readonly Level level = new Level();

    /// <summary>
    /// Returns only the last move's line, or null when given no moves.
    /// </summary>
    private string Play(params string[] moves)
    {
        string last = null;
        foreach (string move in moves) {
            last = level.Play(move);
        }
        return last;
    }

    [Fact]
    public void DirectionWithNoNeighbourDoesNothing()
    {
        // battery1 has no top neighbour, so holding up is expected to leave the spark in place.
        Assert.Contains("at battery1 (0, 0)", Play("up 30"));
    }

    [Fact]
    public void NodeTakesTheHeldExitButNeverTheWayBack()
    {
        Assert.Contains("at toggle (3, 1)", Play("right 5", "up 60"));
        // Building other clears the engine, so from here on level gets no more frames.
        Level other = new Level();
        other.Play("right 5");
        // Left at the node is the way back, so the spark keeps its heading onto wire3.
        Assert.Contains("at wire3", other.Play("left 40"));
    }

    [Fact]
    public void BatteryRechargesAndBecomesTheCheckpointWhereAnEmptySparkRespawns()
    {
        // Across these tests the bar is expected to be 0.04 per unit of energy: 7 gives 0.28, 8
        // gives 0.32 and 10 gives 0.4.
        Assert.Contains("at transistor (5, 0) energy 7 bar 0.28", Play("right 5", "wait 80", "fire"));
        string recharged = Play("right 1", "wait 20");
        Assert.Contains("at battery2 (6, 0) energy 10 bar 0.4", recharged);
        Assert.EndsWith("zaps 1", recharged);
        // The drain's -20 empties the spark, which goes back to battery2, not battery1.
        string respawned = Play("down 1", "wait 20");
        Assert.Contains("at battery2 (6, 0) energy 10 bar 0.4", respawned);
        Assert.EndsWith("zaps 2", respawned);
    }

    [Fact]
    public void TogglesDriveTheirBulbsAndReverseOnesTheOtherWay()
    {
        Toggle toggle = (Toggle)level.tiles["toggle"];
        Bulb bulbC = (Bulb)level.tiles["bulbC"];
        Assert.Contains("lit: bulbB |", Play("right 5", "up 60", "fire"));
        Assert.Same(toggle.onColor, toggle.renderizer.material);
        Assert.True(toggle.lever.enabled);
        Assert.False(toggle.lever.GetBool("toggle"));
        Assert.Contains("lit: - |", Play("fire"));
        Assert.Same(toggle.offColor, toggle.renderizer.material);

        // One fire at reverse is expected to leave bulbC unlit with toggleCount 1, and the next
        // fire to light it.
        Play("down 40", "fire");
        Assert.Equal(1, bulbC.toggleCount);
        Assert.Contains("at reverse (3, -1) energy 8 bar 0.32 | lit: bulbC |", Play("fire"));
        Assert.True(bulbC.bright.enabled);
    }

    [Fact]
    public void UnlitBulbLetsTheSparkOnlyGoBack()
    {
        Assert.Contains("at bulbA (8, 0)", Play("right 5", "wait 80", "fire", "right 60"));
        Assert.Contains("at bulbA (8, 0)", Play("up 20", "down 20", "right 20"));
        Assert.Contains("at wire4", Play("left 5"));
    }

    [Fact]
    public void TransistorHoldsTheSparkUntilFire()
    {
        Assert.Contains("at transistor (5, 0)", Play("right 5", "wait 80", "right 30"));
        // The coil is expected to show while the transistor holds the spark and to hide once fire
        // lets it through.
        Assert.True(((Transistor)level.tiles["transistor"]).coil.activeSelf);
        Assert.Contains("lit: transistor |", Play("fire"));
        Assert.False(((Transistor)level.tiles["transistor"]).coil.activeSelf);
        Assert.Contains("at battery2 (6, 0)", Play("right 1", "wait 20"));
    }

    [Fact]
    public void WoodSendsTheSparkBack()
    {
        Assert.Contains("at battery1 (0, 0) energy 10 bar 0.4 | lit: - | heart still | music intro | zaps 1",
            Play("left 1", "wait 40"));
    }

    [Fact]
    public void FinishLightsBulbAFromBAndCThenBeatsTheHeartAndKeepsTheSpark()
    {
        Assert.Contains("lit: bulbB, bulbC | heart still",
            Play("right 5", "up 60", "fire", "down 40", "fire", "fire"));
        // With bulbB and bulbC lit, bulbA is expected to light as well.
        Assert.Contains("lit: bulbA, bulbB, bulbC |", Play("up 10"));
        Assert.Contains("at finish (9, 0) energy 9 bar 0.36 | lit: bulbA, bulbB, bulbC, transistor | heart beating",
            Play("right 60", "fire", "right 60"));
        // Once the heart beats, the finish is expected to keep the spark even while left is held.
        Assert.Contains("at finish (9, 0)", Play("left 30"));
    }

    [Fact]
    public void MusicTurnsToTheLoopOnceTheIntroHasPlayed()
    {
        // At 60 frames a second, 110 frames is about 1.83 s, under the intro clip's length of 2,
        // and 130 frames is about 2.17 s, past it.
        Assert.Contains("music intro", Play("wait 110"));
        Assert.Contains("music loop", Play("wait 20"));
        Assert.True(level.audio.music.loop);
        Assert.Equal(2, level.audio.music.playCount);
    }
}

/*
 * Drives Kitchen.Play with scripted commands and checks the status lines it prints, one per
 * command, indexed from zero. Play loads the scene anew and the loader clears every object, so
 * each test starts from a fresh kitchen.
 */
using System.IO;
using Xunit;

// One class: the stand-in's state is static, so these must not run at once.
public class JobTests {
    private static string[] Play(string commands) {
        StringWriter output = new StringWriter();
        Kitchen.Play(new StringReader(commands), output);
        // The trailing newline leaves an empty last element, which the restart test reads as proof
        // that no line followed.
        return output.ToString().Split('\n');
    }

    [Fact]
    public void SpotsBringTheirStovesIntoPlay() {
        // Lines follow 0.02 s, 2.92 s and 50.12 s of play; stove2 is still off at 2.92 s but not
        // at 50.12 s.
        string[] lines = Play("wait 0.02\nwait 2.9\nwait 47.2");
        Assert.EndsWith("stove1 empty | stove2 off", lines[0]);
        Assert.EndsWith("stove2 off", lines[1]);
        Assert.DoesNotContain("off", lines[2]);
    }

    [Fact]
    public void WalkingOntoAStoveChoosesItAndWalkingOffDropsIt() {
        // The first move ends on stove1 at (-1, 1); the reverse move returns to the origin, a tiny
        // negative x printing as -0.00.
        string[] lines = Play("move 1 -1 2\nmove -1 1 2\nwait 7\npress E");
        Assert.Contains("player -1.00 1.00 | stove1 empty hint", lines[0]);
        Assert.Contains("score 0 | player -0.00 0.00 | stove1 perfect |", lines[3]);
    }

    [Fact]
    public void StovesCookFiveSecondsAStage() {
        string[] lines = Play("wait 4.9\nwait 0.2\nwait 5\nwait 5\nwait 9");
        string[] stages = { "empty", "raw", "perfect", "overcooked", "overcooked" };
        for (int i = 0; i < stages.Length; i++) {
            Assert.Contains("stove1 " + stages[i] + " |", lines[i]);
        }
    }

    [Fact]
    public void ShakenRawFoodIsServedPerfectForMore() {
        string[] lines = Play("move 1 -1 2\nwait 5\npress E\npress Space\nwait 5\npress Return");
        Assert.Contains("score 140 | player -1.00 1.00 | stove1 empty hint", lines[5]);
    }

    [Fact]
    public void ClearingOvercookedFoodLosesTheBonus() {
        string[] lines = Play("move 1 -1 2\nwait 5\npress E\nwait 10\npress E\nwait 11\npress E");
        Assert.Contains("stove1 empty hint", lines[4]);
        Assert.Contains("score 100 |", lines[6]);
    }

    [Fact]
    public void ClockCountsDownToTimeOutAndThenDropsPoints() {
        string[] clock = Play("wait 17.62\nwait 33");
        Assert.StartsWith("0:42:37 | score 0 |", clock[0]);
        Assert.StartsWith("0:09:37", clock[1]);
        // The second E comes 62.52 s into play, after the clock has run out.
        string[] lines = Play("move 1 -1 2\nwait 50\npress E\nwait 10.5\npress E");
        Assert.StartsWith("Time is out! Press [R] to restart. | score 0 | player -1.00 1.00 | stove1 empty", lines[4]);
    }

    [Fact]
    public void RestartStartsOverAndEscapeQuits() {
        // Escape's line already shows a fresh kitchen, and nothing follows it, as wait 1 is never
        // read.
        string[] lines = Play("move 1 -1 2\npress R\npress Escape\nwait 1");
        Assert.Equal("0:59:97 | score 0 | player 0.00 0.00 | stove1 empty | stove2 off", lines[2]);
        Assert.Equal("", lines[3]);
    }
}

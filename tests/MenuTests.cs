using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LevelZeroShowsTheMenu()
    {
        Play.Menu();

        Assert.IsType<Menu>(Play.Info.FSM.CurrentState);
        Assert.Equal(new[] { "Play", "Exit" }, Runner.Drawn);
    }

    [Fact]
    public void PlayLoadsLevelOneAndStartsTheGame()
    {
        Play.Menu();
        Play.Press("Play");
        Play.Run(0.1f);

        Assert.IsType<Game>(Play.Info.FSM.CurrentState);
        Assert.True(Play.Info.GameState);
        Assert.Empty(Runner.Drawn);
        // Every active patrol mob must already be in the Patrouille state once the game starts.
        Assert.All(Runner.Active<PatrouilleMobController>(), mob => Assert.IsType<Patrouille>(Play.StateOf(mob)));
    }

    [Fact]
    public void ExitEndsTheExample()
    {
        // Clear resets Runner.Quit, so the final assertion sees only what this run of Main did.
        Play.Clear();
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("press Nothing\npress Exit\nshow\n"));

        Program.Main();

        // The error line must be the last output: nothing is printed after Exit, so the later show
        // command adds no text.
        Assert.EndsWith("] Play | Exit\nThere is no button Nothing on the screen.\n", output.ToString());
        Assert.True(Runner.Quit);
    }

    [Fact]
    public void RestartFromEitherScreenShowsTheMenuAgain()
    {
        Play.Level1();
        Play.Player.GetComponent<PlayerCharacter>().TakeDamage(3);
        Play.Run(0.04f);
        Play.Press("Restart");
        Play.Run(0.04f);

        Assert.Equal(new[] { "Play", "Exit" }, Runner.Drawn);
        // Restarting must leave exactly one GameInfo object, not one more per restart.
        Assert.Single(Runner.Scene(), obj => obj.tag == "GameInfo");

        Play.Press("Play");
        Play.Run(0.04f);
        Play.Win();
        Play.Press("Restart");
        Play.Run(0.04f);

        Assert.Equal(new[] { "Play", "Exit" }, Runner.Drawn);
        Assert.Single(Runner.Scene(), obj => obj.tag == "GameInfo");
    }
}

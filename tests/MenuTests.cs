/*
 * Tests of the in-game menu. They open it mid-turn and resume the same turn, exit to the lobby (an
 * interstitial is printed to the console), and restart with the same variant and seats. They also
 * check that the music toggle, saved before Host.Quit, is read back by Play.Restart and governs
 * whether sounds play.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheMenuOpensMidTurnAndCloseGoesOnWithIt()
    {
        Controller controller = Play.Start();
        // With this deal no tile fits, so the turn waits on the market.
        Play.Deal(new[] { 1, 2, 3, 4, 5, 8, 9 }, new[] { 27, 14, 15, 16, 19, 20, 23 });
        Play.Select("classic", 2);
        Program.Act("game menu");
        Assert.Equal("game_menu", controller.ActiveLogicName);
        Assert.True(Play.Shown("menu"));
        Program.Act("menu close");
        Assert.False(Play.Shown("menu"));
        Assert.Equal("move_wait_add", controller.ActiveLogicName);

        Program.Act("escape");
        // A second escape closes the menu the first one opened, leaving the wait to draw in place.
        Program.Act("escape");
        Assert.Equal("move_wait_add", controller.ActiveLogicName);
        Program.Act("market");
        Program.Act("market");
        Program.Act("field 27");
        Program.Act("hand 6");
        // Two draws bring tile 6, which is laid against 27 and follows it on the field.
        Assert.Equal(new[] { 27, 6 }, controller.DominoManager.Field.Collection.Take(2).Select(b => b.Id));
    }

    [Fact]
    public void ExitReturnsToTheLobbyAfterAnAd()
    {
        Controller controller = Play.Start();
        Play.Select("goat", 2);
        Program.Act("game menu");
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // The interstitial notice goes to the console, so output is captured here and restored in
        // the finally block.
        Console.SetOut(output);
        try
        {
            Program.Act("menu exit");
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("an interstitial is shown", output.ToString());
        Assert.Equal("lobby", controller.ActiveLogicName);
        Assert.False(Play.Shown("menu"));
        // Leaving the game clears both the market tiles and the hand tiles.
        Assert.Empty(Program.Buttons("market"));
        Assert.Empty(Program.Buttons("hand"));
    }

    [Fact]
    public void RestartDealsAFreshGameOfTheSameVariantAndPlayers()
    {
        Controller controller = Play.Start();
        Play.Select("muggins", 3);
        Play.Until(controller, "statistic");
        Program.Act("statistic close");
        Program.Act("game menu");
        Program.Act("menu restart");
        Assert.Equal("muggins", Controller.NameGame);
        Assert.IsType<ConsoleDomino.ManagerMuggins>(controller.DominoManager);
        Assert.Equal(3, controller.DominoManager.Players.Count);
        // A restart counts as the first deal, with totals at 0 and an empty table.
        Assert.Equal(1, controller.DominoManager.CountInitialization);
        Assert.All(controller.DominoManager.Players.Players, p => Assert.Equal(0, p.Statistic.ScoreTotal));
        Assert.Equal(string.Empty, Play.Cell(0, 0));
        // With three seats each hand starts with 5 tiles.
        Assert.Equal(5, Program.Buttons("hand").Length);
    }

    [Fact]
    public void MusicSwitchesItsSoundsAndIsReadBackAtTheNextStart()
    {
        Controller controller = Play.Start();
        Play.Select("classic", 2);
        Program.Act("game menu");
        Program.Act("menu music");
        Assert.Equal(GameTextManager.textMusicOff, Play.View<GameMenuController>("menu").meshMusicState.text);
        Host.Quit();

        controller = Play.Restart();
        // The music setting saved before the quit is read back as off.
        Assert.False(MainSettings.Music);
        Play.Select("classic", 2);
        Play.Until(controller, "statistic");
        // With music off, nothing plays during the whole round.
        Assert.DoesNotContain(Host.Objects, o => o.audio != null && o.audio.isPlaying);
        Program.Act("statistic close");
        Program.Act("game menu");
        Assert.Equal(GameTextManager.textMusicOff, Play.View<GameMenuController>("menu").meshMusicState.text);
        Program.Act("menu music");
        Program.Act("menu close");
        Play.Until(controller, "statistic", "game_end");
        // Once music is back on, the fall sounds and the table's move sound play.
        Assert.Contains(Host.Objects, o => o.audio != null && o.audio.isPlaying && o.name.StartsWith("fall"));
        Assert.True(Play.View<StatisticController>("statistic").soundMove.audio.isPlaying);
    }
}

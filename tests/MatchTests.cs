/*
 * End-to-end tests of rounds and games played through the Unity controller. Play.Deal fixes the
 * hands by tile id, Play.Select starts a variant with a seat count, Program.Act clicks views, and
 * Play.Until runs until one of the named logics becomes active. The tests then read the manager's
 * state and the views: statistic table, end message, market, fish marks, retakes, multiple doubles
 * in one turn, and the question on closing a double.
 */
using System.Linq;
using ConsoleDomino;
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void ARoundIsPlayedByClicksToItsRowInTheTable()
    {
        Controller controller = Play.Start();
        Play.Select("cross", 4);
        // Play runs until the round's statistic or the game's end, whichever comes first.
        Play.Until(controller, "statistic", "game_end");
        var table = Play.View<StatisticController>("statistic");
        Assert.True(Play.Shown("statistic"));
        Assert.Equal(4, controller.DominoManager.Players.Count);
        foreach (BonesPlayer player in controller.DominoManager.Players.Players)
        {
            Assert.Equal(player.PlayerName, table.namesPlayers[player.Id].text);
            // Cell(seat, 0) is the first row of the table, holding the round score.
            Assert.Equal(player.Statistic.Score.ToString(), Play.Cell(player.Id, 0));
            Assert.Equal(player.Statistic.ScoreTotal.ToString(), table.totalCount[player.Id].text);
        }

        Program.Act("statistic close");
        Assert.False(Play.Shown("statistic"));
        // Closing the table deals the next round, so CountInitialization becomes 2.
        Assert.Equal(2, controller.DominoManager.CountInitialization);
    }

    [Theory]
    [InlineData("classic", 2)]
    [InlineData("cross", 3)]
    [InlineData("goat", 4)]
    [InlineData("donkey", 2)]
    [InlineData("chchv", 4)]
    [InlineData("sea-goat", 3)]
    [InlineData("muggins", 2)]
    public void EachVariantEndsAtItsLimitWithTheEndMessage(string variant, int players)
    {
        Controller controller = Play.Start();
        Play.Select(variant, players);
        Manager manager = controller.DominoManager;
        // The game name keeps an underscore where the variant has a hyphen.
        Assert.Equal(variant.Replace('-', '_'), Controller.NameGame);
        // Putting seat 1 at the limit makes the first round end the game.
        manager.Players.Players[1].Statistic.ScoreTotal = manager.ScoreEndGame;
        Play.Until(controller, "game_end");

        // The seat with the lowest ScoreTotal is the one named in the win message.
        BonesPlayer winner = manager.Players.Players.OrderBy(p => p.Statistic.ScoreTotal).First();
        Assert.True(Play.Shown("end"));
        Assert.StartsWith(GameTextManager.textWin + " " + winner.PlayerName, Play.View<MessageGameCompleted>("end").mesh.text);
        Program.Act("end close");
        Assert.Equal("lobby", controller.ActiveLogicName);
        Assert.False(Play.Shown("statistic"));
        // The reset leaves only the tile to copy and the field's helper for turning.
        Assert.Equal(2, Host.Objects.Count(o => o.GetComponent<BoneUnity>() != null));
    }

    [Fact]
    public void TheSeatThatLaysTheDoubleZeroWinsTheGameOutright()
    {
        Controller controller = Play.Start();
        object[] sent = null;
        // Only the arguments of the last on_rpc_set_statistic event are kept.
        controller.OnGlobalEvent += (sender, e) => sent = e.EventName == "on_rpc_set_statistic" ? e.Args : sent;
        // Seat 0 empties its hand with the 0-0 while it holds the higher total.
        Play.Deal(new[] { 0, 17, 22, 20, 9, 4, 6 }, new[] { 16, 15, 11, 1, 2, 27, 23 });
        Play.Select("chchv", 2);
        BonesPlayer seat = controller.DominoManager.Players.Players[0];
        // The higher total of 60 shows that the 0-0 win does not depend on the lower score.
        seat.Statistic.ScoreTotal = 60;
        Play.Until(controller, "game_end");

        Assert.Equal(0, controller.DominoManager.LastAction.BoneMove.Id);
        Assert.True(seat.Statistic.ScoreTotal > controller.DominoManager.Players.Players[1].Statistic.ScoreTotal);
        Assert.Equal(GameTextManager.textWin + " " + seat.PlayerName, Play.View<MessageGameCompleted>("end").mesh.text);
        Assert.Equal(new object[] { "chchv", 1, 1, 1 }, sent);
    }

    [Fact]
    public void SelectShowsTheVariantsRulesAndCloses()
    {
        Controller controller = Play.Start();
        Program.Act("lobby play");
        Program.Act("select muggins");
        Program.Act("select rules");
        Assert.Equal(GameTextManager.textRulesMuggins, Play.View<RulesController>("rules").mesh.text);
        Program.Act("rules close");
        Assert.Equal("game_select", controller.ActiveLogicName);
        Assert.True(Play.Shown("select"));
        Program.Act("escape");
        Assert.Equal("lobby", controller.ActiveLogicName);
        Assert.False(Play.Shown("select"));
    }

    [Fact]
    public void NothingFitsSoTheMarketIsDrawnUntilSomethingDoes()
    {
        Controller controller = Play.Start();
        Play.Deal(new[] { 1, 2, 3, 4, 5, 8, 9 }, new[] { 27, 14, 15, 16, 19, 20, 23 });
        Play.Select("classic", 2);
        // Neither hand has a tile that fits, so the human seat has to draw.
        Assert.Equal("move_wait_add", controller.ActiveLogicName);

        // A tile dragged across the screen moves with the mouse and is not drawn.
        Transform tile = Program.Buttons("market")[0].transform;
        Vector3 from = tile.position;
        Program.Act("drag 480 320");
        // The drag moves the tile 4.5 and 3 world units, and the market still holds its 14 undealt
        // tiles.
        Assert.Equal(from.x + 4.5f, tile.position.x, 3);
        Assert.Equal(from.y + 3f, tile.position.y, 3);
        Assert.Equal(14, Program.Buttons("market").Length);

        Program.Act("market");
        Program.Act("market");
        Assert.Equal("move_wait", controller.ActiveLogicName);
        // Two draws add tiles 0 and 6; only 6 fits, so it is enabled and 0 is not.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 8, 9, 0, 6 }, controller.DominoManager.Players.Players[0].Collection.Select(b => b.Id));
        Assert.Equal("hand", Play.Tile(6).transform.parent.name);
        Assert.Equal(6, Play.Tile(6).GetComponent<tk2dSprite>().spriteId);
        Assert.True(Play.Tile(6).SimpleButton.Enabled);
        Assert.False(Play.Tile(0).SimpleButton.Enabled);
        Assert.Equal(12, Program.Buttons("market").Length);
    }

    [Fact]
    public void ABlockedTableEndsTheRoundInAFish()
    {
        Controller controller = Play.Start();
        Play.Deal(new[] { 12, 13, 21, 17, 9, 6, 15 }, new[] { 24, 26, 19, 2, 1, 0, 11 });
        Play.Select("classic", 2);
        Play.Until(controller, "statistic");
        // The heap is empty and no one emptied a hand, so the round ends as a fish by seat 1.
        Assert.Empty(controller.DominoManager.Heap.Collection);
        Assert.Equal(-1, controller.DominoManager.RoundInfo.PlayerWin);
        Assert.Equal(1, controller.DominoManager.RoundInfo.PlayerFish);
        Assert.Equal(1, controller.DominoManager.Players.Players[1].Statistic.ScoreCountFish);
        // One fish mark is cloned per fish recorded, and two exist here.
        Assert.Equal(2, Host.Objects.Count(o => o.name == "fish(Clone)"));
    }

    [Fact]
    public void AHandOfOneNumberIsDealtAgain()
    {
        Controller controller = Play.Start();
        // Seat 0 is dealt 0-0 to 0-6.
        Play.Deal();
        Play.Select("goat", 2);
        Assert.Equal("check_retake", controller.ActiveLogicName);
        Assert.True(Play.Shown("retake"));
        Assert.Equal(GameTextManager.textRetake, Play.View<Message>("retake").mesh.text);
        // Seat 1's tiles 7 to 13 each show the sprite with their own id.
        Assert.All(Enumerable.Range(7, 7), id => Assert.Equal(id, Play.Tile(id).GetComponent<tk2dSprite>().spriteId));

        // Reseeding before the close makes the redeal reproducible.
        Utils.RandomValue = new System.Random(1);
        Program.Act("retake close");
        Assert.False(Play.Shown("retake"));
        Assert.Equal(2, controller.DominoManager.CountInitialization);
        // The new deal no longer asks for a retake.
        Assert.NotEqual("check_retake", controller.ActiveLogicName);
    }

    [Fact]
    public void SeveralDoublesGoInOneTurnUntilPassed()
    {
        Controller controller = ToTwoDoubles(7);
        Assert.Equal("move_wait", controller.ActiveLogicName);
        // After a double, the pass button appears.
        Assert.True(Play.Shown("pass"));
        Assert.True(Play.Tile(13).SimpleButton.Enabled);
        // Only another double, 13, stays playable; 8 does not.
        Assert.False(Play.Tile(8).SimpleButton.Enabled);
        // The field tile 2 is picked as the end, then 13 is laid on it.
        Program.Act("field 2");
        Program.Act("hand 13");
        Assert.False(Play.Shown("pass"));
        Assert.Contains(13, controller.DominoManager.Field.Collection.Select(b => b.Id));
        // The turn went on to the computer, which laid one more.
        Assert.Equal(4, controller.DominoManager.Players.Players[1].Collection.Count);

        controller = ToTwoDoubles(7);
        // Passing keeps 13 in seat 0's hand and hands the turn on.
        Program.Act("pass close");
        Assert.False(Play.Shown("pass"));
        Assert.Contains(13, controller.DominoManager.Players.Players[0].Collection.Select(b => b.Id));
        Assert.Equal(4, controller.DominoManager.Players.Players[1].Collection.Count);

        // A bone that is not a double ends the turn, though two doubles fitted.
        controller = ToTwoDoubles(8);
        // Laying 8 ends the turn at once, with no pass offered.
        Assert.False(Play.Shown("pass"));
        Assert.Equal(4, controller.DominoManager.Players.Players[1].Collection.Count);
    }

    /// <summary>
    /// Seat 0 lays 0-1 on the opening 0-0, the computer 0-2; then seat 0, holding 1-1, 2-2 and 1-2,
    /// lays the bone given on the 1.
    /// </summary>
    private static Controller ToTwoDoubles(int bone)
    {
        Controller controller = Play.Start();
        Play.Deal(new[] { 7, 13, 1, 8, 20, 23, 25 }, new[] { 0, 2, 26, 24, 21, 17, 12 });
        Play.Select("sea-goat", 2);
        // Each pair of clicks picks a field tile, then a hand tile to lay against it.
        foreach (string line in new[] { "field 0", "hand 1", "field 1", "hand " + bone })
        {
            Program.Act(line);
        }

        return controller;
    }

    [Fact]
    public void AfterADoubleTheNextDoubleIsPickedAfresh()
    {
        Controller controller = Play.Start();
        Play.Deal(new[] { 8, 14, 13, 22, 26, 5, 6 }, new[] { 7, 9, 10, 25, 20, 21, 23 });
        Play.Select("chchv", 2);
        // Seat 0 lays 1-2 and 2-3 on the crossed 1-1, the computer 1-3 and 1-4: the ends show 2, 2,
        // 4 and 1. Seat 0 lays 2-2 on one 2; the other 2 is picked as an end for the 4-4.
        foreach (string line in new[] { "field 7", "hand 8", "field 9", "hand 14", "field 8", "hand 13", "question cancel", "field 14" })
        {
            Program.Act(line);
        }

        // After the cancel, picking tile 14 as an end raises no new question.
        Assert.False(Play.Shown("question"));
        Program.Act("hand 22");
        Program.Act("field 10");
        Program.Act("question ok");
        // 13 appears once on the field, so the cancelled lay was not repeated, and 22 was laid by
        // the answer ok.
        Assert.Equal(1, controller.DominoManager.Field.Collection.Count(b => b.Id == 13));
        Assert.Contains(22, controller.DominoManager.Field.Collection.Select(b => b.Id));
    }

    [Theory]
    [InlineData("ok", Bone.Side.None, 28)]
    [InlineData("cancel", Bone.Side.SideA, 7)]
    public void ADoubleIsClosedOnlyWhenTheQuestionIsAnsweredOk(string answer, Bone.Side side, int sprite)
    {
        Controller controller = Play.Start();
        Play.Deal(new[] { 1, 7, 19, 20, 23, 11, 10 }, new[] { 0, 2, 26, 24, 21, 17, 12 });
        Play.Select("donkey", 2);
        Program.Act("field 0");
        Program.Act("hand 1");
        Program.Act("field 1");
        Program.Act("hand 7");
        Assert.True(Play.Shown("question"));
        Assert.Equal(GameTextManager.textCloseBone, Play.View<RulesController>("question").mesh.text);
        // Until the question is answered, tile 7 stays in seat 0's hand.
        Assert.Contains(7, controller.DominoManager.Players.Players[0].Collection.Select(b => b.Id));

        Program.Act("question " + answer);
        Assert.False(Play.Shown("question"));
        Bone twin = controller.DominoManager.Field.Collection.First(b => b.Id == 7);
        // "ok" closes the double fully, while "cancel" leaves the side A open.
        Assert.Equal(side, twin.SideFree);
        Assert.Equal(sprite, Play.Tile(7).GetComponent<tk2dSprite>().spriteId);
    }

    [Fact]
    public void PastTenRoundsTheTableRowsMoveUp()
    {
        Controller controller = Play.Start();
        controller.DoGlobalEvent(controller, "on_statistic_reset");
        for (int round = 1; round <= 11; round++)
        {
            var statistic = new[] { new Statistic(0), new Statistic(1) };
            // The round number serves as seat 0's score, so each row can be told apart.
            statistic[0].Score = round;
            // Seat 1 makes a fish in the rounds 1 and 2.
            statistic[1].CountWinOrFish(-1, round <= 2 ? 1 : -1);
            controller.DoGlobalEvent(controller, "on_statistic_add", new object[] { statistic });
        }

        Assert.Equal("2", Play.Cell(0, 0));
        // Only ten rows are kept: round 1 drops off, and rounds 2 to 11 fill rows 0 to 9.
        Assert.Equal("11", Play.Cell(0, 9));
        // The fish marks of round 1 are gone, those of round 2 stand on the first row.
        Transform[] fish = Host.Objects.Where(o => o.name == "fish(Clone)").Select(o => o.transform).ToArray();
        Assert.Equal(2, fish.Length);
        Assert.All(fish, f => Assert.Equal(".0", f.parent.name));
    }
}

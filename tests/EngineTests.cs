/*
 * Unit tests for the ConsoleDomino engine. They cover the round scoring of each variant's manager,
 * the choice of first player and of a retake, placement on the field's ends and cross, and pairing
 * on a bone's free sides. Each test builds its state by hand with B, Deal and Move, then calls
 * manager, field or bone methods directly and checks the results. Parallel runs are turned off
 * because some tests replace the static Console.Out and Utils.RandomValue, and a test running
 * alongside would see them changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ConsoleDomino;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    /// <summary>A bone with an id of its own (a*7+b is unique for a &lt;= b).</summary>
    public static Bone B(int a, int b)
    {
        // For example, B(4, 6) gets id 34 and B(6, 6) gets 48. Order matters: B(6, 1) gets 43,
        // while B(1, 6) gets 13.
        return new Bone(a, b, (a * 7) + b);
    }

    /// <summary>Gives the manager its players, deals, then puts the hands given in their place.</summary>
    public static T Deal<T>(T manager, params Bone[][] hands) where T : Manager
    {
        // The four names go in as a single comma-separated string, not as four array items.
        manager.SetNames(new[] { "A,B,C,D" });
        manager.Initialization();
        // Only the first hands.Length seats are replaced. Any seat past that keeps the bones
        // Initialization dealt it.
        for (int i = 0; i < hands.Length; i++)
        {
            manager.Players.Players[i].Initialization(new List<Bone>(hands[i]));
        }

        return manager;
    }

    private static PlayerAction Move(GameField.Side side, Bone field, Bone move)
    {
        // IndexPlayer is left at its default, so these actions say nothing about whose move it is.
        return new PlayerAction { PutAside = side, BoneField = field, BoneMove = move };
    }

    [Fact]
    public void ConsoleProgramPlaysItsRoundsAndPrintsBothPlayersStatistics()
    {
        // The fixed seed makes the console run repeat the same deals every time.
        Utils.RandomValue = new Random(1);
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Output is captured, and the finally block restores it, so a throwing Main cannot leave
        // later tests writing into this buffer.
        Console.SetOut(output);
        try
        {
            // Main is non-public and static, so it is reached through reflection and given an
            // empty argument array.
            typeof(Manager).Assembly.GetType("ConsoleDomino.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            Console.SetOut(console);
        }

        string text = output.ToString();
        // The number printed after "DOMINO" must be at least 10000.
        Assert.True(int.Parse(Regex.Match(text, @"DOMINO (\d+)").Groups[1].Value) >= 10000);
        // Each statistic row carries four tab-separated numbers. Group 1 is the seat index; groups
        // 3 and 4 are the win and fish counts summed below.
        var rows = Regex.Matches(text, @"\[Statistic: \t(\d+), \t(\d+), \t(\d+), \t(\d+)\]").Cast<Match>().ToList();
        Assert.Equal(new[] { "0", "1" }, rows.Select(r => r.Groups[1].Value));
        // Under SCORE WIN FISH: every round ends in a win or a fish (a last move can be both).
        Assert.InRange(rows.Sum(r => int.Parse(r.Groups[3].Value) + int.Parse(r.Groups[4].Value)), 10000, 20000);
        // For each seat, the number in group 2 must exceed its win count.
        Assert.All(rows, r => Assert.True(int.Parse(r.Groups[2].Value) > int.Parse(r.Groups[3].Value)));
        // ArrayToString joins items with ", " and rows with "\n".
        Assert.Equal("1, 2\n3, 4", Utils.ArrayToString(new[] { new[] { 1, 2 }, new[] { 3, 4 } }));
    }

    [Theory]
    [InlineData("classic", 101)]
    [InlineData("cross", 125)]
    [InlineData("goat", 125)]
    public void BaseRulesAddOwnPipsAndEndAtTheTarget(string game, int target)
    {
        // Classic, cross and goat share the same base scoring; only the target passed in differs.
        Manager manager = game == "classic" ? new ManagerClassic(2) : game == "cross" ? new ManagerCross(2) : (Manager)new ManagerGoat(2);
        // Seat 0 holds 6-6 and 1-2, which is 15 pips. Seat 1 has an empty hand and wins both
        // rounds, since the first argument of CalculateStatistic is the winning seat and -1 means
        // no fish.
        Deal(manager, new[] { B(6, 6), B(1, 2) }, new Bone[0]);
        manager.CalculateStatistic(1, -1);
        manager.CalculateStatistic(1, -1);

        Statistic[] statistic = manager.Players.GetStatistic();
        // The 15 is credited to seat 0 itself, the holder of the pips. Two rounds give it 30 in
        // ScoreTotal, while Score keeps only the last round.
        Assert.Equal(new[] { 15, 0 }, statistic.Select(s => s.Score));
        Assert.Equal(new[] { 30, 0 }, statistic.Select(s => s.ScoreTotal));
        Assert.Equal(2, statistic[1].ScoreCountWin);
        Assert.Equal(statistic[0].ScoreTotal, statistic[0].HistoryScore.Sum() + statistic[0].Score);
        // -1 means nothing is over yet. Seat 0's 30 is below every target here.
        Assert.Equal(-1, manager.CheckGameOver());
        statistic[1].ScoreTotal = target - 1;
        Assert.Equal(-1, manager.CheckGameOver());
        statistic[1].ScoreTotal = target;
        // Reaching the target exactly ends the game, and CheckGameOver returns that seat.
        Assert.Equal(1, manager.CheckGameOver());
    }

    [Fact]
    public void DonkeyBanksHandsUnderThirteenUntilOneReachesIt()
    {
        // Seat 0's 4-6 is 10 pips. It goes into ScoreMemory rather than Score or ScoreTotal.
        var manager = Deal(new ManagerDonkey(2), new[] { B(4, 6) }, new Bone[0]);
        manager.CalculateStatistic(1, -1);
        Statistic player = manager.Players.Players[0].Statistic;
        Assert.Equal(new[] { 0, 10, 0 }, new[] { player.Score, player.ScoreMemory, player.ScoreTotal });

        // The new hand is 15 pips. Adding the 10 banked gives 25, which moves into Score and
        // ScoreTotal, and the bank drops to 0.
        manager.Players.Players[0].Initialization(new List<Bone> { B(6, 6), B(0, 3) });
        manager.CalculateStatistic(1, -1);
        Assert.Equal(new[] { 25, 0, 25 }, new[] { player.Score, player.ScoreMemory, player.ScoreTotal });
        Assert.Equal(101, new ManagerDonkey(2).ScoreEndGame);
    }

    [Fact]
    public void ChChVGivesTheTableSumToTheMostPipsAndEndsOnDoubleBlank()
    {
        var manager = Deal(new ManagerChChV(2), new[] { B(6, 6) }, new[] { B(1, 2) });
        // LastAction is set by hand; CalculateStatistic and CheckGameOver read the last bone laid
        // from it.
        manager.LastAction = new PlayerAction { BoneMove = B(2, 3), IndexPlayer = 1 };
        manager.CalculateStatistic(-1, 1);
        // The 6-6 counts 50, so seat 0 holds the most and takes 50 + 3.
        Assert.Equal(new[] { 53, 0 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));
        // The last bone was 2-3, so no special win is recorded.
        Assert.Equal(-1, manager.IndexWinSpecial);
        Assert.Equal(-1, manager.CheckGameOver());

        // With 6-6 laid last by seat 1, IndexWinSpecial names seat 1 while the points still go to
        // seat 0.
        manager.LastAction = new PlayerAction { BoneMove = B(6, 6), IndexPlayer = 1 };
        manager.CalculateStatistic(-1, 1);
        Assert.Equal(1, manager.IndexWinSpecial);
        // Seat 0 takes the 50 and the table sum again, in the round and in the total.
        Assert.Equal(new[] { 103, 0 }, manager.Players.GetStatistic().Select(s => s.Score));
        // 156 is the earlier 53 plus this round's 103.
        Assert.Equal(new[] { 156, 0 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));
        // CheckGameOver reports seat 0 here, not the seat held in IndexWinSpecial.
        Assert.Equal(0, manager.CheckGameOver());

        manager.LastAction = new PlayerAction { BoneMove = B(0, 0), IndexPlayer = 1 };
        // CheckGameOver reads LastAction directly, without another CalculateStatistic. A 0-0 laid
        // by seat 1 ends the game for seat 1 despite seat 0's larger total.
        Assert.Equal(1, manager.CheckGameOver());
        Assert.Equal(1, manager.IndexWinSpecial);
    }

    [Fact]
    public void SeaGoatWinnerTakesTheHandsFromTwentyFive()
    {
        // Seat 0 wins with an empty hand against seat 1's 6-6 and 0-0, and is credited 75.
        var manager = Deal(new ManagerSeaGoat(2), new Bone[0], new[] { B(6, 6), B(0, 0) });
        manager.LastAction = new PlayerAction { BoneMove = B(2, 3), IndexPlayer = 0 };
        manager.CalculateStatistic(0, -1);
        Assert.Equal(new[] { 75, 0 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));

        // Seat 1's new hand is 10 pips, under 25, so the winner's total stays at 75.
        manager.Players.Players[1].Initialization(new List<Bone> { B(1, 2), B(3, 4) });
        manager.CalculateStatistic(0, -1);
        Assert.Equal(new[] { 75, 0 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));

        // Only a fish by a hand under 25 carries the message.
        manager.Field.Initialization(B(5, 6));
        // While the heap still holds bones, no fish is reported and no message is set.
        Assert.Equal(-1, manager.GetPlayerFish());
        Assert.Null(manager.RoundInfo.Message);
        manager.Heap.Collection.Clear();
        // Once the heap is empty, the fish falls to seat 0.
        Assert.Equal(0, manager.GetPlayerFish());
        Assert.Equal("move_on_hundred", manager.RoundInfo.Message);

        Assert.Equal(-1, manager.CheckGameOver());
        // As in ChChV, a closing 0-0 by seat 1 ends the game for seat 1.
        manager.LastAction = new PlayerAction { BoneMove = B(0, 0), IndexPlayer = 1 };
        Assert.Equal(1, manager.CheckGameOver());
        Assert.Equal(1, manager.IndexWinSpecial);
    }

    [Fact]
    public void MugginsScoresMultiplesOfFiveWinsAndFish()
    {
        var manager = Deal(new ManagerMuggins(2), new[] { B(0, 5), B(1, 2) }, new[] { B(6, 6) });
        manager.Field.Initialization(B(5, 5));
        manager.Players.SetCurrentId(0);
        // 5-0 on the 5-5 leaves the ends 0 and 5.
        Assert.True(manager.SetAction(Move(GameField.Side.Right, manager.Field.MainList.First.Value, B(0, 5))));
        // Ends of 0 and 5 sum to 5, a multiple of five, so the move itself scores 5.
        Assert.Equal(5, manager.Players.Players[0].Statistic.Score);
        // A null action is refused, and the score stays as it was.
        Assert.False(manager.SetAction((PlayerAction)null));
        Assert.Equal(5, manager.Players.Players[0].Statistic.Score);
        // The 0-5 is taken from seat 0's hand before scoring, leaving only 1-2 there.
        manager.Players.Players[0].BonePull(B(0, 5));

        manager.CalculateStatistic(0, -1);
        // 15 is the 5 from the move plus seat 1's 6-6: its 12 pips count as 10.
        Assert.Equal(new[] { 15, 0 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));

        // A block: the fewest pips in hand (seat 1) score the others' pips less their own.
        manager.Players.Players[1].Initialization(new List<Bone> { B(0, 1) });
        manager.CalculateStatistic(-1, 0);
        // Seat 0 holds 1-2 (3 pips) and seat 1 holds 0-1 (1 pip), so seat 1 scores 3 - 1 = 2.
        Assert.Equal(new[] { 15, 2 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));
        // The fewest pips in hand score, whatever the totals: seat 0's 0-0 against seat 1's 0-1.
        manager.Players.Players[0].Initialization(new List<Bone> { B(0, 0) });
        manager.CalculateStatistic(-1, 1);
        // Seat 0's 0 pips against seat 1's 1 pip gives seat 0 1 - 0 = 1, so 15 becomes 16, even
        // though the fish argument names seat 1.
        Assert.Equal(new[] { 16, 2 }, manager.Players.GetStatistic().Select(s => s.ScoreTotal));
        Assert.Equal(200, manager.ScoreEndGame);
    }

    [Fact]
    public void AlgorithmPicksTheFirstPlayerAndAsksForRetakes()
    {
        var players = new[] { new BonesPlayer(0, true, 0, "A"), new BonesPlayer(1, true, 0, "B") };
        players[0].Initialization(new List<Bone> { B(3, 3), B(1, 4) });
        players[1].Initialization(new List<Bone> { B(1, 1), B(2, 5) });
        BoneInfo first = new Algorithm().GetPlayerFirst(players);
        // Both seats hold a double, and the lower one, 1-1, decides who starts.
        Assert.Equal(1, first.IdPlayer);
        Assert.Equal(B(1, 1).Id, first.Current.Id);

        players[1].Initialization(new List<Bone> { B(4, 6), B(2, 5) });
        players[0].Initialization(new List<Bone> { B(2, 6), B(1, 4) });
        first = new Algorithm().GetPlayerFirst(players);
        // With no doubles in play, the heaviest bone, 4-6 (10 pips), is chosen over 2-6.
        Assert.Equal(B(4, 6).Id, first.Current.Id);

        Assert.False(new Algorithm().CheckRetake(players));
        players[0].Initialization(Enumerable.Range(0, 7).Select(i => B(0, i)).ToList());
        // A hand of all seven bones carrying a 0 asks for a retake.
        Assert.True(new Algorithm().CheckRetake(players));
        players[0].Initialization(Enumerable.Range(0, 5).Select(i => B(i, i)).ToList());
        // A hand of five doubles also asks for a retake.
        Assert.True(new Algorithm().CheckRetake(players));
    }

    [Fact]
    public void MugginsComputerPlaysForAMultipleOfFive()
    {
        var manager = Deal(new ManagerMuggins(2), new[] { B(0, 5), B(4, 6) });
        manager.Field.Initialization(B(5, 6));
        manager.Players.SetCurrentId(0);
        // The base algorithm would play the heavier 6-4; the Muggins one makes the ends 10.
        Assert.Equal(B(4, 6).Id, new Algorithm().GetOptimalChoice(manager.Field, manager.Players.Current).BoneMove.Id);
        // SelectAction goes through the manager's own choice, not the base Algorithm used just
        // above.
        Assert.Equal(B(0, 5).Id, manager.SelectAction().BoneMove.Id);
    }

    [Fact]
    public void FieldRunsOnBothEndsClosesTheSharedValueAndRefusesWhatDoesNotPair()
    {
        var field = new GameField(false);
        Bone start = B(3, 4);
        field.Initialization(start);
        field.Run(Move(GameField.Side.Right, start, B(4, 5)));
        field.Run(Move(GameField.Side.Left, start, B(1, 3)));
        // The start bone 3-4 is marked open on both sides. 1-3 sits to its left and 4-5 to its
        // right.
        Assert.Equal("13-, -34-, -45, ", field.ToString());
        // GetAvailable lists the right end first, then the left.
        Assert.Equal(new[] { B(4, 5).Id, B(1, 3).Id }, field.GetAvailable().Select(b => b.Id));

        // 6-6 pairs with neither open value of the 4-5 end, so Run throws a plain Exception.
        Assert.Throws<Exception>(() => field.Run(Move(GameField.Side.Left, field.MainList.Last.Value, B(6, 6))));
        // On a field built with false, a Top placement raises no exception, yet the field still
        // holds three bones.
        field.Run(Move(GameField.Side.Top, start, B(3, 3)));
        Assert.Equal(3, field.Collection.Count);
    }

    [Fact]
    public void CrossFieldGrowsFromTheFirstDouble()
    {
        var field = new GameField(true);
        field.Initialization(B(2, 3));
        // Before any double, the single start bone is reported twice, once per open end.
        Assert.Equal(2, field.GetAvailable().Count);
        field.Run(Move(GameField.Side.Right, field.MainList.First.Value, B(3, 3)));
        // The first double laid becomes the root of the cross, recorded in firstDoubleId.
        Assert.Equal(B(3, 3).Id, field.firstDoubleId);

        field.Run(Move(GameField.Side.Top, field.MinorList.Last.Value, B(3, 6)));
        field.Run(Move(GameField.Side.Down, field.MinorList.First.Value, B(1, 3)));
        // In both lists the two main ends come before the two minor ends.
        Assert.Equal(new[] { B(3, 3).Id, B(2, 3).Id, B(3, 6).Id, B(1, 3).Id }, field.GetAvailable().Select(b => b.Id));
        Assert.Equal(new[] { GameField.Side.Right, GameField.Side.Left, GameField.Side.Down, GameField.Side.Top }, field.GetAvailablePlayerAction().Select(a => a.PutAside));
    }

    [Fact]
    public void FreeValuesCountFromTheFirstDoubleAndTheCrossOnceItCloses()
    {
        var field = new GameField(true);
        field.Initialization(B(2, 3));
        // With no double on the field, GetFreeValues gives 0.
        Assert.Equal(0, field.GetFreeValues());

        Bone spinner = B(5, 5);
        // Initialization resets the field to the new start bone.
        field.Initialization(spinner);
        field.Run(Move(GameField.Side.Right, spinner, B(0, 5)));
        // The ends are the 0 of 0-5 and the 5 still open on the spinner, so 0 + 5 = 5.
        Assert.Equal(5, field.GetFreeValues());
        field.Run(Move(GameField.Side.Left, spinner, B(3, 5)));
        Assert.Equal(Bone.Side.None, spinner.SideFree);
        // With both main sides of the spinner used, its two 5s count for the cross as 10, added to
        // the ends 0 and 3.
        Assert.Equal(0 + 3 + 10, field.GetFreeValues());

        // Without a cross the closed spinner counts its main ends alone.
        field = new GameField(false);
        field.Initialization(spinner = B(5, 5));
        field.Run(Move(GameField.Side.Right, spinner, B(0, 5)));
        field.Run(Move(GameField.Side.Left, spinner, B(3, 5)));
        Assert.Equal(3, field.GetFreeValues());
    }

    [Fact]
    public void BonesPairOnlyOnOpenSidesAndCloseStepByStep()
    {
        Bone bone = B(3, 4);
        Assert.True(bone.Pairing(B(4, 5)));
        bone.CloseFreeValue(4);
        // Closing 4 leaves only the side holding 3 open.
        Assert.Equal(Bone.Side.SideA, bone.SideFree);
        Assert.False(bone.Pairing(B(4, 5)));
        // The list form succeeds if any bone in it pairs; here 1-3 pairs on the 3.
        Assert.True(bone.Pairing(new List<Bone> { B(4, 5), B(1, 3) }));
        Assert.Equal(3, bone.GetFreeValue());
        bone.CloseFreeValue(3);
        Assert.False(bone.Pairing(B(1, 3)));
        // -1 marks a bone with no open side left.
        Assert.Equal(-1, bone.GetFreeValue());

        Bone twin = B(6, 6);
        twin.CloseFreeValue(6);
        // A double closes one side at a time, so it needs two closes of 6 before nothing is open.
        Assert.Equal(Bone.Side.SideA, twin.SideFree);
        Assert.True(twin.Pairing(B(6, 1)));
        twin.CloseFreeValue(6);
        Assert.Equal(Bone.Side.None, twin.SideFree);
    }
}

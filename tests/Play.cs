using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConsoleDomino;
using UnityEngine;

/// <summary>
/// Starts the example's scene as a user does, with PlayerPrefs in a file of the test's own, and
/// plays seat 0's part by the example's commands.
/// </summary>
public static class Play
{
    private static readonly string Prefs = Path.Combine(Path.GetTempPath(), "domino-tests-prefs.txt");

    public static Controller Start()
    {
        File.Delete(Prefs);
        return Restart();
    }

    /// <summary>The next start of the player: the saved PlayerPrefs stay.</summary>
    public static Controller Restart()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs);
        Utils.RandomValue = new System.Random(7);
        Controller controller = Scene.Load((sender, e) => { });
        Host.RunUntilIdle(600);
        return controller;
    }

    /// <summary>
    /// The next deal is as given (seat by seat, then the rest of the set in order), and every
    /// later choice of the computer is its first.
    /// </summary>
    public static void Deal(params int[][] deal)
    {
        var heap = Enumerable.Range(0, 28).ToList();
        var picks = new Queue<int>(new[] { 0 });
        foreach (int id in deal.SelectMany(ids => ids))
        {
            picks.Enqueue(heap.IndexOf(id));
            heap.Remove(id);
        }

        Utils.RandomValue = new Scripted(picks);
    }

    /// <summary>From the lobby into a game of the variant.</summary>
    public static void Select(string variant, int players)
    {
        Program.Act("lobby play");
        Program.Act("select " + players);
        Program.Act("select " + variant);
        Program.Act("select play");
    }

    /// <summary>
    /// Answers as seat 0 until the logic waits in one of the states given.
    /// </summary>
    public static void Until(Controller controller, params string[] states)
    {
        for (int i = 0; i < 2000 && !states.Contains(controller.ActiveLogicName); i++)
        {
            foreach (string line in Answer(controller))
            {
                Program.Act(line);
            }
        }

        Assert(states.Contains(controller.ActiveLogicName), controller.ActiveLogicName);
    }

    /// <summary>
    /// Seat 0's answer to the logic that waits: the first playable bone on the first end it fits.
    /// </summary>
    public static string[] Answer(Controller controller)
    {
        switch (controller.ActiveLogicName)
        {
            case "check_retake": return new[] { "retake close" };
            case "move_wait_add": return new[] { "market" };
            case "statistic": return new[] { "statistic close" };
            case "game_end": return new[] { "end close" };
            case "move_wait":
                if (Shown("question")) return new[] { "question ok" };
                if (Shown("pass")) return new[] { "pass close" };
                List<PlayerAction> ends = controller.DominoManager.Field.GetAvailablePlayerAction();
                foreach (Bone bone in controller.DominoManager.GetAvailablePlayer())
                    foreach (PlayerAction end in ends)
                        if (ends.First(e => e.BoneField.Id == end.BoneField.Id) == end && end.BoneField.Pairing(bone))
                            return new[] { "field " + end.BoneField.Id, "hand " + bone.Id };
                break;
        }

        throw new InvalidOperationException("no answer in " + controller.ActiveLogicName);
    }

    /// <summary>The tile of a bone.</summary>
    public static BoneUnity Tile(int id)
    {
        return Host.Objects.Select(o => o.GetComponent<BoneUnity>()).First(t => t != null && t.name == id.ToString());
    }

    /// <summary>The text of a player's row in the score table.</summary>
    public static string Cell(int player, int row)
    {
        Transform column = View<StatisticController>("statistic").itemsParent[player];
        return Host.Objects.Select(o => o.GetComponent<TextMesh>()).First(t => t != null && t.transform.parent == column && t.name == "." + row).text;
    }

    /// <summary>A view at the top of the scene.</summary>
    public static T View<T>(string name)
    {
        return Host.Objects.First(o => o.name == name && o.transform.parent == null).GetComponent<T>();
    }

    public static bool Shown(string view)
    {
        return View<Transform>(view).localPosition.y == 0;
    }

    private static void Assert(bool condition, string message)
    {
        if (!condition)
        {
            throw new InvalidOperationException(message);
        }
    }

    /// <summary>Gives the numbers queued, then always the smallest one asked for.</summary>
    private class Scripted : System.Random
    {
        private readonly Queue<int> picks;

        public Scripted(Queue<int> picks)
        {
            this.picks = picks;
        }

        public override int Next(int minValue, int maxValue)
        {
            return this.picks.Count > 0 ? this.picks.Dequeue() : minValue;
        }
    }
}

/*
 * Plays 10000 two-player domino rounds in the console with computer moves only, then prints the
 * final table. Each round is re-dealt until CheckRetake passes, and the opening bone is played. On
 * each turn the next player draws until a bone fits or the heap is empty, then plays if they can.
 * A round ends on a win or a fish and is scored by Manager.CalculateStatistic; the Debug flag adds
 * a table and a pause each turn.
 */
using System;
using System.Collections.Generic;

namespace ConsoleDomino
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // Phase control variables
            bool Debug = false;

            // The one entry holds both names, so the random pick in SetNames always returns it and
            // the split gives two names; this call must come before Initialization fills the
            // hands.
            Manager manager = new Manager(2);
            manager.SetNames(new string[] { "Player 0,Player 1" });

            // Main loop
            for (int game = 0; game < 10000; game++)
            {
                // Initialization
                do
                {
                    // The deal is made again for as long as CheckRetake reports that the hands
                    // need it.
                    manager.Initialization();
                }
                while (manager.CheckRetake());

                // First step
                manager.SelectFirstAction();

                if (Debug)
                {
                    ShowTable(manager);
                }

                int indexWin = -1;
                int indexFish = -1;

                do
                {
                    // Next player
                    manager.NextPlayer();
                    if (Debug)
                    {
                        ShowTable(manager);
                        Console.WriteLine("Current player: {0}", manager.Players.Index);
                    }

                    List<Bone> availablePlayer;
                    List<Bone> availableField = manager.GetAvailableField();

                    // Calculation
                    while ((availablePlayer = manager.GetAvailablePlayer()).Count == 0 && manager.Heap.Collection.Count > 0)
                    {
                        // Get new bone 
                        manager.AddingBone();
                    }

                    // Drawing stops once a bone fits or the heap runs out, so an empty list here
                    // means the player is blocked with nothing left to draw.
                    if (availablePlayer.Count > 0)
                    {
                        // Select action
                        var action = manager.SelectAction();
                        // The bone leaves the hand only after the field accepts it; a rejected
                        // move ends the whole run with an exception.
                        if (manager.SetAction(action))
                        {
                            manager.Players.Current.BonePull(action.BoneMove);
                        }
                        else
                        {
                            throw new Exception("Error: Unable to make a move: ");
                        }
                    }
                    else
                    {
                        // If he has no moves, the previous player may have made a fish.
                        indexFish = manager.GetPreviousPlayerFish();
                        // Breaking skips the win and fish checks below; indexWin is still -1 here,
                        // because the loop only goes on while both indices are -1.
                        if (indexFish >= 0)
                        {
                            break;
                        }
                    }

                    // Both checks run after every move, so a round can end with a winner and a
                    // fisher at once.
                    indexWin = manager.GetPlayerWin();
                    indexFish = manager.GetPlayerFish();
                    if (Debug)
                    {
                        Console.WriteLine(indexWin + " " + indexFish);
                    }
                }
                while (indexWin == -1 && indexFish == -1);

                // No game-over check is made, so the totals keep growing over all 10000 rounds.
                manager.CalculateStatistic(indexWin, indexFish);

                ShowWins(Debug, indexWin, indexFish);
            }

            ShowTable(manager);
        }

        /// <summary>
        /// Each hand is followed by its bones that fit the field's open ends; the statistics rows
        /// show id, total, win count and fish count.
        /// </summary>
        private static void ShowTable(Manager manager)
        {
            Console.WriteLine("\t\tDOMINO {0}\n", manager.CountInitialization);
            Console.WriteLine("All:\t" + Utils.ListToString(manager.Heap.Collection));
            Console.WriteLine(" ");
            for (int i = 0; i < manager.Players.Count; i++)
            {
                Console.WriteLine("Pl. {0}:\t{1}\t({2})", i, Utils.ListToString(manager.Players.Players[i].Collection), Utils.ListToString(manager.Players.Players[i].GetAvailable(manager.Field.GetAvailable())));
            }

            Console.WriteLine("\nFIELD: {0}\n\n\n", manager.Field.ToString());
            Console.WriteLine(" ----------------------------   STATISTICS   --------------------------------- ");
            Console.WriteLine(" PLAYERS      SCORE    WIN     FISH   LEVEL");
            foreach (var player in manager.Players.GetStatistic())
            {
                Console.WriteLine("[Statistic: \t{0}, \t{1}, \t{2}, \t{3}]", player.Id, player.ScoreTotal, player.ScoreCountWin, player.ScoreCountFish);
            }

            Console.WriteLine(" ------------------------------   OUTPUT   ----------------------------------- \n");
        }

        /// <summary>
        /// Only when Debug is on, prints the winner or else the fisher, then waits for Enter.
        /// </summary>
        private static void ShowWins(bool Debug, int indexWin, int indexFish)
        {
            if (Debug)
            {
                if (indexWin != -1)
                {
                    Console.WriteLine("Выиграл игрок " + indexWin);
                }
                else
                {
                    Console.WriteLine("Рыбу сделал игрок " + indexFish);
                }

                Console.ReadLine();
            }
        }
    }
}

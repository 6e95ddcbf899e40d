namespace ConsoleDomino
{
    /// <summary>
    /// Variant on a cross field with closing doubles and multiple moves. The game ends at 101. Each
    /// player's round score is the pips left in hand. Scores under 13 are banked in ScoreMemory
    /// instead of counted.
    /// </summary>
    public class ManagerDonkey : Manager
    {
        public ManagerDonkey(int countPlayer)
        {
            CountBone = countPlayer == 2 ? Bone.COUNT : 5;
            CountPlayers = countPlayer;
            IsMultipleMove = true;
            IsCloseDouble = true;
            ScoreEndGame = 101;

            AspirationPlayer = false;
            IsMultipleMove = true;
            algorithm.PriorityDouble = new int[]   { 0, 1, 2, 3, 4, 5, 6 };
            Players = new PlayersCollection(CountPlayers, CountBone);
            Field = new GameField(true);
        }

        public override void CalculateStatistic(int indexWin, int indexFish)
        {
            RoundInfo.SetWinFish(indexWin, indexFish);

            foreach (BonesPlayer p in Players.Players)
            {
                p.Statistic.CountWinOrFish(indexWin, indexFish);
                foreach (Bone b in p.Collection)
                {
                    // Pips are added onto the Score already held.
                    p.Statistic.Score += b.GetValue();
                }
                // Example with Score starting at 0: 8 pips gives Score 0 and memory 8. A later 15
                // gives 15 + 8 = 23 added to the total, and memory clears.
                if (p.Statistic.Score < 13)
                {
                    p.Statistic.ScoreMemory += p.Statistic.Score;
                    p.Statistic.Score = 0;
                }
                else
                {
                    p.Statistic.Score += p.Statistic.ScoreMemory;
                    p.Statistic.ScoreMemory = 0;
                }
                p.Statistic.ScoreTotal += p.Statistic.Score;
            }
        }
    }
}

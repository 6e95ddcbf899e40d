namespace ConsoleDomino
{
	/// <summary>
	/// Line variant with no cross. Hands are 7 for two players and 5 otherwise. Doubles priority
	/// tries 1-1 first, then 0-0.
	/// </summary>
	public class ManagerGoat : Manager
	{
		public ManagerGoat (int countPlayers)
		{
            CountBone = countPlayers == 2 ? Bone.COUNT : 5;
            CountPlayers = countPlayers;
            ScoreEndGame = 125;

            AspirationPlayer = false;
            algorithm.PriorityDouble = new int[] { 1, 0, 2, 3, 4, 5, 6 };
            Players = new PlayersCollection (CountPlayers, CountBone);
			Field = new GameField(false);
		}

		public override void CalculateStatistic (int indexWin, int indexFish)
		{
			base.CalculateStatistic (indexWin, indexFish);
		}

		public override int CheckGameOver ()
		{          
            // Seat order decides: the first player whose total reached 125 ends the game. -1 means
            // play goes on. Base is not consulted.
            foreach (BonesPlayer player in Players.Players) {
                if (player.Statistic.ScoreTotal >= ScoreEndGame) {
                    return player.Id;
                }
            }
            return -1;
		}
	}
}

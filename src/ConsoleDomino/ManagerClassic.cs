namespace ConsoleDomino
{
	/// <summary>
	/// Classic line game with no cross. Hands are 7 bones for two players and 5 otherwise. The game
	/// ends at 101. Doubles priority runs from 0-0 upward. Scoring and game-over are left to
	/// Manager.
	/// </summary>
	public class ManagerClassic : Manager
	{
		public ManagerClassic (int countPlayer)
		{
            CountBone = countPlayer == 2 ? Bone.COUNT : 5;
            CountPlayers = countPlayer;
            ScoreEndGame = 101;
            AspirationPlayer = false;

            algorithm.PriorityDouble = new int[]   { 0, 1, 2, 3, 4, 5, 6 };
            Players = new PlayersCollection (CountPlayers, CountBone);
			Field = new GameField(false);
		}

        public override void CalculateStatistic(int indexWin, int indexFish)
        {
            base.CalculateStatistic(indexWin, indexFish);
        }

		public override int CheckGameOver ()
		{
			return base.CheckGameOver ();
		}

	}
}

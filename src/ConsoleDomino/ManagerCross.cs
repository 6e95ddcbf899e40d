namespace ConsoleDomino
{
	/// <summary>
	/// Cross variant: GameField(true) turns on the branch. The game ends at 125, hands are 7 for
	/// two players and 5 otherwise, and scoring is left to Manager.
	/// </summary>
	public class ManagerCross : Manager
	{
		public ManagerCross (int countPlayers)
		{
            CountBone = countPlayers == 2 ? Bone.COUNT : 5;
            CountPlayers = countPlayers;
            ScoreEndGame = 125;

            AspirationPlayer = false;
            algorithm.PriorityDouble = new int[] { 0, 1, 2, 3, 4, 5, 6 };
            Players = new PlayersCollection (CountPlayers, CountBone);
			Field = new GameField(true);
		}

		public override void CalculateStatistic (int indexWin, int indexFish)
		{
			base.CalculateStatistic (indexWin, indexFish);
		}

		public override int CheckGameOver ()
		{
			return base.CheckGameOver ();
		}
	}
}

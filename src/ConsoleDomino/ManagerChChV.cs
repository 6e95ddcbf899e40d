namespace ConsoleDomino
{
    /// <summary>
    /// Variant on a cross field where doubles close and several moves per turn are allowed. The
    /// game ends at 101. Hands are 7 bones for two players and 6 otherwise. Doubles priority begins
    /// at 1-1 and puts 0-0 last. Playing 6-6 last marks a special winner. Playing 0-0 last ends the
    /// game for that player.
    /// </summary>
    public class ManagerChChV : Manager
    {
        public ManagerChChV(int countPlayers)
               {
            CountBone = countPlayers == 2 ? Bone.COUNT : 6;
            CountPlayers = countPlayers;
            IsMultipleMove = true;
            IsCloseDouble = true;
            ScoreEndGame = 101;
            AspirationPlayer = false;
            algorithm.PriorityDouble = new int[] { 1, 2, 3, 4, 5, 6, 0 };			

			Players = new PlayersCollection (CountPlayers, CountBone);
            Field = new GameField(true);
		}			

		public override void CalculateStatistic (int indexWin, int indexFish)
		{
			int score = 0;
			int indexWinMaxScore = 0;
			int maxBonesScore = 0;
            UnityEngine.Debug.LogError(IndexWinSpecial);
            // A last move of 6-6 (pip total 12) makes its player the special winner.
            if (LastAction.BoneMove.GetValue() == 12)
                IndexWinSpecial = LastAction.IndexPlayer;
			foreach (BonesPlayer p in Players.Players) {
				p.Statistic.CountWinOrFish (indexWin, indexFish);

				 int tmpScore = GetPlayerScore (p);
				// Strict comparison keeps the earliest seat on ties. If every score is 0, seat id
				// 0 takes the zero sum.
				if (tmpScore > maxBonesScore) {
					maxBonesScore = tmpScore;
					indexWinMaxScore = p.Id;
				}
				score += tmpScore;
				// Score is reset before the +50 bonus, which goes to the total as well; the
				// max-pip player then adds the table sum to both below.
				p.Statistic.Score = 0;
                if (IndexWinSpecial > -1)
                    if (IndexWinSpecial != p.Id)
                        p.Statistic.ScoreTotal += p.Statistic.Score += 50;
           
            }
			// The seat with the highest GetPlayerScore takes the sum of all seats. Example: 10 and
			// 15 give 25 to the second seat.
			Players.GetPlayerById(indexWinMaxScore).Statistic.ScoreTotal += score;
			Players.GetPlayerById (indexWinMaxScore).Statistic.Score += score;
		}

		public override int CheckGameOver ()
		{
            UnityEngine.Debug.LogError(Players.GetPlayerById(GetIndexMaxScore()).Statistic.Score);
            // A last move of 0-0 ends the game at once and records that player as the special
            // winner.
            if (LastAction.BoneMove.GetValue() == 0)
                return IndexWinSpecial = LastAction.IndexPlayer;
			return base.CheckGameOver ();
		}

	}
}

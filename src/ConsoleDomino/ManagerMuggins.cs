using System.Linq;
using UnityEngine;

namespace ConsoleDomino
{
	public class ManagerMuggins : Manager
	{
		public ManagerMuggins (int countPlayer)
		{
			CountBone = countPlayer == 2 ? Bone.COUNT : 5;
			CountPlayers = countPlayer;

			// Uses the Muggins algorithm, replacing the plain one the base constructor set.
			algorithm = new AlgorithmMaggins ();

			IsMultipleMove = false;
			IsCloseDouble = false;
			ScoreEndGame = 200;
			AspirationPlayer = false;
			IsMultipleMove = false;
			algorithm.PriorityDouble = new int[] { 6, 5, 4, 3, 2, 1, 0 };

			Debug.LogError ("Muggins");

			Players = new PlayersCollection (CountPlayers, CountBone);
			Field = new GameField(true);
		}

		/// <summary>
		/// After every move the field takes, the current player gains the open-end sum when it is a
		/// positive multiple of five; a rejected move scores nothing.
		/// </summary>
		public override bool SetAction (PlayerAction actionPlayer)
		{
			bool result = base.SetAction (actionPlayer);

			if (result) {
				Players.Current.Statistic.Score += CalculateCounts (Field);
			}

			foreach (BonesPlayer p in Players.Players) {
				Debug.LogError (p.PlayerName+ " : " + p.Statistic.Score);
			}
			return result;
		}

		public override void CalculateStatistic (int indexWin, int indexFish)
		{
			RoundInfo.SetWinFish (indexWin, indexFish);
			// Somebody won
			if (indexWin > -1) {
				// Index is used as the array position; this assumes player ids match seat order.
				Players.Players [indexWin].Statistic.Score += 10;
			}
			else if (indexFish > -1) {
				// On a block, the player with the fewest pips in hand (the earliest seat on a tie)
				// scores the pips of everyone else minus their own. Example: 8 held against 20 gives 12.
				int indexMin = 0;
				foreach (BonesPlayer b in Players.Players) {
					if (b.Collection.Sum (bo => bo.GetValue ()) < Players.Players [indexMin].Collection.Sum (bo => bo.GetValue ())) {
						indexMin = b.Id;
					}
				}

				int valueMin = 0;
				// Count min amount of score players
				foreach (Bone b in Players.Players[indexMin].Collection) {
					valueMin += b.GetValue ();
				}

				int otherValue = 0;
				// Count amount of score of other players
				foreach (BonesPlayer b in Players.Players) {
					if (b.Id != indexMin) {
						foreach (Bone bo in b.Collection) {
							otherValue += bo.GetValue ();
						}

					}
				}

				// The loser's score for the minimum amount of score
				foreach (BonesPlayer b in Players.Players) {
					// The others get 0 for the round, replacing any points scored during play.
					b.Statistic.Score = b.Id == indexMin ? otherValue - valueMin : 0;

				}

			} 

			// Calculate total score
			foreach (BonesPlayer b in Players.Players) {
				int tmp = b.Statistic.Score;

				b.Statistic.ScoreTotal += b.Statistic.Score;
				b.Statistic.CountWinOrFish (indexWin, indexFish);

				b.Statistic.Score = tmp;
			}
		}

		int CalculateCounts (GameField field)
		{
            int count = field.GetFreeValues();
            Debug.LogError("================================= " + count);
            // For example, 15 scores 15, while 12 or 0 score nothing.
            return count > 0 && (count % 5) == 0 ? count : 0;
		}
	}
}

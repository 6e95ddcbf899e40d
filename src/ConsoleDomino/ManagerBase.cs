/*
 * Turn logic shared by the game variants. It holds the field, heap and players. It applies moves
 * through Field.Run, draws for the current player, and detects a win (empty hand) or a block
 * (empty heap and no playable bone anywhere). It also finds the players with the lowest and
 * highest totals. Subclasses set the rule flags and scores.
 */
using System.Collections.Generic;
using System;

namespace ConsoleDomino
{
	public abstract class ManagerBase
	{
		//############################ Properties and Fields #############################

		protected Random random;
		protected Algorithm algorithm;

		protected ManagerBase ()
		{
			
		}
	
		public GameField Field{ get; set; }

		public BonesHeap Heap{ get; set; }

		public PlayersCollection Players{ get; set; }

		public bool IsMultipleMove { get; set; }

		public bool IsCloseDouble{ get; set; }

		public PlayerAction LastAction{ get; set; }

		//#################################### Logic #####################################

		//------------ Choice to play the dominoes from the heap ------------

		public List<Bone> GetAvailableField ()
		{
			return Field.GetAvailable();
		}
	
		public List<Bone> GetAvailablePlayer ()
		{
			return Players.Current.GetAvailable(GetAvailableField());
		}

		public Bone AddingBone ()
		{
			// Throws when the heap is empty.
			return Players.Current.BonePush (Heap.GetRandomBone ());
		}

		public bool SetAction(List<PlayerAction> actionPlayer)
		{
			bool result = true;
			foreach (PlayerAction action in actionPlayer) {
				// &= still runs every action after a failure, and the result is true only if all
				// succeed.
				result &= SetAction(action);
			}
			return result;
		}

		public virtual bool SetAction (PlayerAction actionPlayer)
		{
			// A new PlayerAction has PutAside None, so an action with no side chosen is rejected
			// before it reaches the field.
			if (actionPlayer == null || actionPlayer.PutAside == GameField.Side.None) {
				return false;
			}
			LastAction = actionPlayer;
			// Stamps the current seat, which scoring later reads through LastAction.
			LastAction.IndexPlayer = Players.Current.Id;
			Field.Run (actionPlayer);
			return true;
		}

		public virtual int GetPlayerWin ()
		{
			return Players.Current.Collection.Count == 0 ? Players.Current.Id : -1;
		}

		public virtual int GetPlayerFish ()
		{
			// No block while bones remain to draw.
			if (Heap.Collection.Count > 0) {
				return -1;
			}

			List<Bone> fieldList = GetAvailableField ();
			foreach (BonesPlayer p in Players.Players) {
				if (p.GetAvailable (fieldList).Count > 0) {
					return -1;
				}
			}
			// The block is credited to the current player's id.
			return Players.Current.Id;
		}

		public int GetPreviousPlayerFish(){
			int result = GetPlayerFish ();
			if (result == -1) {
				return result;
			}
			// Steps back one seat and wraps. Example: with 4 players, id 0 becomes index 3. The
			// index is the fish id.
			if (--result < 0) {
				result = Players.Count-1;
			}
			return Players.Players[result].Id;
		}

		public void NextPlayer ()
		{
			Players.MoveNext ();
		}

		public int GetIndexMinScore  ()
		{
			int min = int.MaxValue;
			int indResult = 0;
			for (int i = 0; i < Players.Players.Length; i++) {
				// Strict comparison keeps the earliest seat on ties. The same holds in
				// GetIndexMaxScore.
				if (min > Players.Players [i].Statistic.ScoreTotal) {
					min = Players.Players [i].Statistic.ScoreTotal;
					indResult = i;
				}
			}
			return Players.Players [indResult].Id;
		}

		public int GetIndexMaxScore  ()
		{
			int max = int.MinValue;
			int indResult = 0;
			for (int i = 0; i < Players.Players.Length; i++) {
				if (max < Players.Players [i].Statistic.ScoreTotal) {
					max = Players.Players [i].Statistic.ScoreTotal;
					indResult = i;
				}
			}
			return Players.Players [indResult].Id;
		}
	}
}

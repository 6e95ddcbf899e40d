/*
 * The layout of play. MainList is the line of bones, and MinorList is an optional cross branch
 * started from a copy of the first double. Collection records every bone placed. Initialization
 * must run before any other call, because the available-end methods read MainList.First and
 * MainList.Last. Each move runs through Run to a side method. That method checks the end, closes
 * the shared pip on both bones, and adds the new bone.
 */
using System;
using System.Collections.Generic;

namespace ConsoleDomino
{
	public class GameField
	{
        /// <summary>
        /// Id of the double that started the cross, or -1. GetFreeValues waits for this bone before
        /// it scores.
        /// </summary>
        public int firstDoubleId = -1;


		public enum Side { Left, Right, Top, Down, None}

		public GameField (bool createMinorList)
		{
			Collection = new List<Bone>();
			MainList = new LinkedList<Bone> ();
			MinorList = createMinorList ? new LinkedList<Bone> () : null;

		}

		public LinkedList<Bone> MainList { get; set; }

		public LinkedList<Bone> MinorList { get; set; }

		public List<Bone> Collection { get; set; }

		public void Initialization (Bone initialBone)
		{		
			MainList.Clear ();
			Collection.Clear ();
			Collection.Add (initialBone);
			MainList.AddFirst (initialBone);
            firstDoubleId = initialBone.IsDouble ? initialBone.Id : -1;
			if (MinorList != null) {
				MinorList.Clear ();
				if (initialBone.IsDouble) {
					// A separate copy, so closing sides of the main-line double leaves the cross's
					// own ends open.
					MinorList.AddFirst (new Bone (initialBone));
				}
			}
		}

		public virtual List<Bone> GetAvailable ()
		{
			// On a one-bone line, First and Last are the same bone.
			List<Bone> result = Utils.CreateList<Bone> ( new Bone[]{ MainList.First.Value, MainList.Last.Value } );

			if (MinorList != null && MinorList.Count > 0) {
				result.Add (MinorList.Last.Value);
				result.Add (MinorList.First.Value);
			}
			return result;
		}


		public virtual List<PlayerAction> GetAvailablePlayerAction ()
		{
			// Side.Right is tied to MainList.First and Side.Left to MainList.Last; RunRight and
			// RunLeft use the same mapping.
			List<PlayerAction> result = Utils.CreateList<PlayerAction> (
				new PlayerAction[] { new PlayerAction {BoneField = MainList.First.Value, PutAside = Side.Right},
									new PlayerAction {BoneField = MainList.Last.Value, PutAside = Side.Left} });

			if (MinorList != null && MinorList.Count > 0) {
				result.Add(new PlayerAction {BoneField = MinorList.First.Value, PutAside = Side.Down});
				result.Add(new PlayerAction {BoneField = MinorList.Last.Value, PutAside = Side.Top});
			}
			return result;
		}

		/// <summary>
		/// Top and Down are handled only when a cross branch exists; otherwise failed stays false and
		/// the move is silently ignored.
		/// </summary>
		public virtual void Run (PlayerAction actionPlayer)
		{		
			bool failed = false;
			switch (actionPlayer.PutAside) {
				case Side.Left:
					failed = !RunLeft (actionPlayer);
					break;
				case Side.Right:
					failed = !RunRight (actionPlayer);
					break;
			}
			if (MinorList != null) {
				
				switch (actionPlayer.PutAside) {
				
					case Side.Top:
						failed = !RunTop (actionPlayer);
						break;
					case Side.Down:
						failed = !RunDown (actionPlayer);
						break;
				}

				// The first double played while the cross is empty starts the cross, even when it
				// came from the main line.
				if (actionPlayer.BoneMove.IsDouble && MinorList.Count == 0) {
					firstDoubleId = actionPlayer.BoneMove.Id;
					MinorList.AddFirst (new Bone (actionPlayer.BoneMove));	
				}
			}
			if (failed) {
				throw new Exception ("Error runtime stoke: "+actionPlayer.ToString());
			}
		}

		protected bool RunRight (PlayerAction actionPlayer)
		{
			// SetPairingBone fails unless the action's BoneField has this end's id and shares an
			// open pip.
			bool failed = !actionPlayer.SetPairingBone (MainList.First.Value);
			if (failed) {
				return false;
			}
			Collection.Add (actionPlayer.BoneMove);
			MainList.AddFirst (actionPlayer.BoneMove);
			return true;
		}

		protected bool RunLeft (PlayerAction actionPlayer)
		{
			bool failed = !actionPlayer.SetPairingBone (MainList.Last.Value);
			if (failed) {
				return false;
			}
			Collection.Add (actionPlayer.BoneMove);
			MainList.AddLast (actionPlayer.BoneMove);			
			return true;
		}

		protected bool RunTop (PlayerAction actionPlayer)	
		{
			bool failed = !actionPlayer.SetPairingBone (MinorList.Last.Value);
			if (failed) {
				return false;
			}
			Collection.Add (actionPlayer.BoneMove);
			MinorList.AddLast (actionPlayer.BoneMove);
			return true;
		}

		protected bool RunDown (PlayerAction actionPlayer)	
		{
			bool failed = !actionPlayer.SetPairingBone (MinorList.First.Value);
			if (failed) {
				return false;
			}
			Collection.Add (actionPlayer.BoneMove);
			MinorList.AddFirst (actionPlayer.BoneMove);
			return true;
		}	

		/// <summary>
		/// True once any double has been placed.
		/// </summary>
		public bool CheckDouble ()
		{
			foreach (Bone b in Collection) {
				if (b.IsDouble) {
					return true;
				}
			}
			return false;
		}

		public override string ToString ()
		{
			string result = string.Empty;
			// Walks from Last to First and adds a trailing ", " after every bone.
			LinkedListNode<Bone> node = MainList.Last;
			while (node != null) {
				result += node.Value + ", ";
				node = node.Previous;
			}
			return result;
		}

        /// <summary>
        /// Sums the open ends for scoring. It stays 0 until the first double is on the main line,
        /// and the cross ends, where there is a cross, are added only after that double is closed.
        /// For example, ends 5 and 5 give 10.
        /// </summary>
        public int GetFreeValues ()
        {
            int result = 0;
            foreach(Bone value in MainList) {
                // Scans the main line for the first double.
                if (value.Id == firstDoubleId) {
                    // A one-bone line counts that bone twice. Example: 6-6 alone gives 12 + 12.
                    result = MainList.First.Value.GetFreeValue() + MainList.Last.Value.GetFreeValue();
                    UnityEngine.Debug.LogError(result);
                    if (value.SideFree == Bone.Side.None && MinorList != null) {
                        // A cross of one bone adds only First, so the lone copy is not counted
                        // twice.
                        result += MinorList.First.Value.GetFreeValue() + (MinorList.Count > 1 ? MinorList.Last.Value.GetFreeValue() : 0);
                        UnityEngine.Debug.LogError(result);
                    }
                    break;
                }
            }
            return result;
        }
	}
}

/*
 * A domino with two pip sides and an id. SideFree records which ends stay open once the bone is on
 * the field. Pairing matches only open sides. CloseFreeValue narrows the open sides as bones
 * attach. GetFreeValue and ToString report the open pips.
 */
using System.Collections.Generic;

namespace ConsoleDomino
{
	public class Bone
	{
		/// <summary>
		/// The managers use this as the hand size for two players.
		/// </summary>
		public const int COUNT = 7;

		public enum Side{All, SideA, SideB, None}

		/// <summary>
		/// Difficulty levels for a player; BonesPlayer sets its own level from the seat.
		/// </summary>
		public static class LevelOfDifficulty
		{
			public const int Medium = 3;
		}

		public Bone(int sideA, int sideB):this(sideA, sideB, -1)
		{
		}

		public Bone(int sideA, int sideB, int id)
		{
			SideA = sideA;
			SideB = sideB;
			Id = id;
			SideFree = Side.All;
		}	

		/// <summary>
		/// Copies sides and id, but SideFree starts again at All, so the copy tracks its own open
		/// ends.
		/// </summary>
		public Bone(Bone prototupe):this(prototupe.SideA, prototupe.SideB, prototupe.Id)
		{
		}

		public Side SideFree{ get; set; }



		public int Id { get; protected set; }

		public int SideA { get; protected set; }

		public int SideB { get; protected set; }

		public bool IsDouble {

			get {
				return SideA == SideB;
			}
		}

		/// <summary>
		/// Compares Id only, so two bones built with the default id -1 are equal.
		/// </summary>
		public bool Equals (Bone other)
		{
			if (other == null) {
				return false;
			}
			return Id == other.Id;
		}

		public bool Pairing (Bone other)
		{
			if (SideFree == Side.None || other.SideFree == Side.None) {
				return false;
			}

			// Each closed side becomes a different negative number, so no closed side can ever
			// match.
			int sideA 	= SideFree == Side.SideB 	? -1 : SideA;
			int sideB 	= SideFree == Side.SideA 	? -2 : SideB;
			int oa 		= other.SideFree == Side.SideB 		? -3 : other.SideA;
			int ob 		= other.SideFree == Side.SideA 		? -4 : other.SideB;

			return  (sideA == oa || sideA == ob || sideB == oa || sideB == ob);
		}

		public bool Pairing(List<Bone> others){
			foreach (Bone o in others) {
				if (Pairing (o)) {
					return true;
				}
			}
			return false;
		}

		public void Close()
		{
			SideFree = Side.None;
		}

		/// <summary>
		/// A value matching neither side leaves an All bone unchanged.
		/// </summary>
		public void CloseFreeValue(int value){
			// If all the sides there
			if (SideFree == Side.All) {
				// but the side A is closed
				if (SideA == value) {
					// On a double both tests hold, and the second leaves SideFree at SideA.
					SideFree = Side.SideB;
				}
				// the side B is closed
				if (SideB == value) {
					SideFree = Side.SideA;
				}
			}
			// All other case close Bone
			else {
				SideFree = Side.None;
			}
		}

		public int GetValue ()
		{
			return SideA + SideB;
		}

		public int GetFreeValue ()
		{		
			// With both ends open the free value is the pip total. Example: 3-4 gives 7, and a
			// closed bone gives -1.
			if (SideFree == Side.All) {
				return GetValue ();
			}
			if (SideFree == Side.SideA) {
				return SideA;
			}
			if (SideFree == Side.SideB) {
				return SideB;
			}
			return -1;
		}

		public override string ToString ()
		{
			return string.Format ("{0}{1}{2}", 
				(SideFree == Side.SideA || SideFree == Side.All ? string.Empty : "-"), 
				SideA.ToString () + SideB.ToString (), 
				(SideFree == Side.SideB || SideFree == Side.All ? string.Empty : "-"));
		}

	}
}

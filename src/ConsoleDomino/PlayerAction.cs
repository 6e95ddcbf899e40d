/*
 * One move: the bone from hand, the field end it attaches to, and the side of the layout.
 * SetPairingBone checks the move and closes the shared pip on both bones.
 */
using System;

namespace ConsoleDomino
{
	public class PlayerAction
	{
		public PlayerAction ()
		{
			PutAside = GameField.Side.None;
		}

		public Bone BoneMove { get; set; }

		public Bone BoneField { get; set; }

		public GameField.Side PutAside { get; set; }

		public string Derection { get; set; }

		public int IndexPlayer { get; set; }

		public bool SetPairingBone (Bone adding)
		{
			int value = GetCommonValue ();

			// All three must hold. Both bones must be open-side compatible, adding must have
			// BoneField's id, and a common pip must exist.
			if ((Pairing ()) && (adding.Equals (BoneField)) && value > -1) {
				BoneField.CloseFreeValue (value);
				BoneMove.CloseFreeValue (value);
				return true;
			} else {
				return false;
			}
		}

		int GetCommonValue ()
		{

			// Field SideA is tried first, whatever SideFree says. Example: field 2-4 and move 4-6
			// give 4.
			if (BoneField.SideA == BoneMove.SideA || BoneField.SideA == BoneMove.SideB) {
				return BoneField.SideA;
			} else if (BoneField.SideB == BoneMove.SideA || BoneField.SideB == BoneMove.SideB) {
				return BoneField.SideB;
			}

			return -1;
		}

		public bool Pairing ()
		{
			return (BoneMove != null) && (BoneField != null) && (BoneField.Pairing (BoneMove));
		}

		public override string ToString ()
		{
			// Needs both bones set.
			return string.Format ("[PlayerAction: BoneField={0}, BoneMove={1}, PutAside={2}]", BoneField.ToString(), BoneMove.ToString(), PutAside.ToString());
		}
	}
}

/*
 * Picks a robot move by scoring each playable bone with GetSumField. The first bone whose total is
 * a multiple of five is attached to the first field end it pairs with. Otherwise the choice falls
 * back to the base Algorithm.
 */
using System.Collections.Generic;
using System;
namespace ConsoleDomino
{
    public class AlgorithmMaggins : Algorithm
    {
        public AlgorithmMaggins ()
        {
        }

        public override PlayerAction GetOptimalChoice(GameField field, BonesPlayer player)
        {
            List<Bone> playerList = player.GetAvailable(field.GetAvailable());
            List<PlayerAction> fieldList = field.GetAvailablePlayerAction();

            foreach (Bone p in playerList)
            {
                if (GetSumField(fieldList, p) % 5 == 0)
                {

                    return FindNecessary(fieldList, p);
                }
            }

            return base.GetOptimalChoice(field, player);
        }


        /// <summary>
        /// For every field end that pairs with p, adds the side of that end bone other than its
        /// free value. Example: end 2-5 with only side 5 open gives fv 5, so 2 is added.
        /// </summary>
        int GetSumField(List<PlayerAction> fieldList, Bone p)
        {
            int sum = 0;
            // Enumerate bones from Field List
            foreach (PlayerAction a in fieldList)
            {
                // Pair it up with a bone by side
                if (a.BoneField.Pairing(p))
                {
                    Bone tmpBone = a.BoneField;

					if (a.BoneField.Id == tmpBone.Id) {
						int fv = a.BoneField.GetFreeValue ();
						sum += tmpBone.SideA == fv ? tmpBone.SideB : tmpBone.SideA;
					} else {
						sum += a.BoneField.GetFreeValue ();
					}
				}
			}

			// A zero total becomes 1, so a bone matching no end is never taken as a multiple of
			// five.
			return sum == 0 ? 1 : sum;
		}

		PlayerAction FindNecessary(List<PlayerAction> fieldList, Bone p)
		{
			foreach (PlayerAction a in fieldList)
			{
				if (a.BoneField.Pairing(p))
				{
					// Sets the hand bone on the action object that GetAvailablePlayerAction just
					// built for this call.
					a.BoneMove = p;
					return a;
				}
			}
			// Reached only when no end pairs with p.
			throw new Exception("Error select action");
		}
	}
}

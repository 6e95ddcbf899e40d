/*
 * Shared move-choosing helpers. They pick bones by pip total, count how often each pip value
 * appears across hands and lists, and test whether one bone links two doubles. Each helper reads
 * its input lists without changing them, except PlayerActionAddBoneMove, which fills in an
 * action's BoneMove.
 */
using System.Collections.Generic;

namespace ConsoleDomino
{
	public abstract class AlgorithmUtils
	{

		protected AlgorithmUtils ()
		{
		}


		/// <summary>
		/// Returns the first action whose field end pairs with the bone, after setting BoneMove on
		/// it. Returns null when no end fits.
		/// </summary>
		protected PlayerAction PlayerActionAddBoneMove (List<PlayerAction> playerActions, Bone boneValue)
		{
			foreach (PlayerAction item in playerActions) {
				if (item.BoneField.Pairing (boneValue)) {
					item.BoneMove = boneValue;
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Ties keep the earliest bone. An empty list throws, because bones[0] is read.
		/// </summary>
		protected Bone GetBoneMax (List<Bone> bones)
		{
			int index = 0;
			for (int i = 0; i < bones.Count; i++) {
				if (bones [i].GetValue () > bones [index].GetValue ()) {
					index = i;
				}
			}
			return bones [index];
		}


		protected List<Bone> GetBonesDouble (List<Bone> bones)
		{
			List<Bone> result = new List<Bone> ();
			for (int i = 0; i < bones.Count; i++) {
				if (bones [i].IsDouble) {
					result.Add (bones [i]);
				}
			}
			return result;
		}


		/// <summary>
		/// Counts by pip value, with a double counted once. Example: 2-2 and 2-5 give values[2] = 2
		/// and values[5] = 1.
		/// </summary>
		protected int[] GetValuesFrequent (params List<Bone>[] collections)
		{
			int[] values = Utils.CreateArray (8, 0);
			for (int i = 0; i < collections.Length; i++) {
				for (int j = 0; j < collections[i].Count; j++) {
					values [collections [i] [j].SideA]++;
					if (!collections [i] [j].IsDouble) {
						values [collections [i] [j].SideB]++;
					}
				}
			}
			return values;
		}

		protected int GetValuesFrequentMost (int minCount, params List<Bone>[] collections)
		{
			// Int[] - index = value, value = count
			int [] values = GetValuesFrequent (collections);

			int index = 0;
			for (int i = 0; i < values.Length; i++) {
				if (values [i] > values [index]) {
					index = i;
				}
			}
			// The lowest value wins ties. -1 means even the top count is below minCount.
			return values[index] < minCount ? -1 : index;
		}

		/// <summary>
		/// Counts bones showing the value on either side, with a double counted once.
		/// </summary>
		protected int GetCountBone (int value, params List<Bone>[] collections)
		{
			int result = 0;
			for (int i = 0; i < collections.Length; i++) {
				for (int j = 0; j < collections[i].Count; j++) {
					if (collections[i][j].SideA == value || collections[i][j].SideB == value) {
						result++;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// True only for three distinct ids where checkBone carries the pip of both doubles.
		/// Example: 2-5 between 2-2 and 5-5.
		/// </summary>
		protected bool CheckTransitionBone (Bone checkBone, Bone boneDoubleA, Bone boneDoubleB)
		{
			if (boneDoubleA.Id != checkBone.Id && boneDoubleB.Id != checkBone.Id && boneDoubleA.Id != boneDoubleB.Id) {
				if (boneDoubleA.SideA == checkBone.SideA || boneDoubleA.SideA == checkBone.SideB) {
					return boneDoubleB.SideA == checkBone.SideA || boneDoubleB.SideA == checkBone.SideB;
				}
			}
			return false;
		}

	}
}

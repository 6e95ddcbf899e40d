/*
 * Holds a list of bones and finds the lowest- or highest-pip bone in it.
 */
using System.Collections.Generic;

namespace ConsoleDomino
{
	public class BonesCollection
	{

		public BonesCollection ()
		{
			Collection = new List<Bone> ();
		}

		public BonesCollection (params Bone[] args)
		{
			Collection = new List<Bone> (args);
		}

		public List<Bone> Collection{ get; protected set; }

		public  Bone GetMinBone (bool findDouble)
		{
			return GetMinBone(Collection, findDouble);
		}

		public Bone GetMinBone (List<Bone> collection, bool findDouble)
		{
			// Starting at 1000, above the largest pip total of 12, lets the first bone always set
			// the minimum. Ties keep the earliest bone. An empty list throws.
			int index = 0;
			int min = 1000;
			for (int i = 0; i < collection.Count; i++) {
				if (collection [i].GetValue () < min) {
					min = collection[index = i].GetValue();
				}
			}
			return collection [index];
		}

		public Bone GetMaxBone (bool findDouble)
		{
			return GetMaxBone(Collection, findDouble);
		}

		public Bone GetMaxBone (List<Bone> collection, bool findDouble)
		{
			int index = 0;
			// -1 is below any pip total, so the first bone always sets the maximum. Ties keep the
			// earliest bone.
			int max = -1;
			for (int i = 0; i < collection.Count; i++) {
				if (collection [i].GetValue () > max) {
					max = collection[index = i].GetValue();
				}
			}
			return collection [index];
		}

		public override string ToString ()
		{
			return string.Format (Utils.ListToString (Collection));
		}
	}
}

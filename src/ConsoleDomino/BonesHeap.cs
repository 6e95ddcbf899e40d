/*
 * The draw pile. It starts with every bone from 0-0 to 6-6 and hands them out at random, removing
 * each one it gives.
 */
using System;
using System.Collections.Generic;

namespace ConsoleDomino
{
	public class BonesHeap : BonesCollection
	{
		protected Random random;

		public BonesHeap ()
		{
			random = Utils.RandomValue;
			GenerationHeap ();
		}

		public List<Bone> GetRandomBones (int count)
		{
			List<Bone> list = new List<Bone> ();
			while (list.Count < count) {
				list.Add (GetRandomBone ());
			}
			return list;
		}

		public Bone GetRandomBone ()
		{
			// An empty heap throws here, because Collection[0] is read.
			int index = random.Next (0, Collection.Count);
			Bone result = Collection [index];
			Collection.RemoveAt (index);
			return result;
		}

		void GenerationHeap ()
		{
			Collection = new List<Bone> ();
			int id = 0;
			// Builds 28 bones with ids 0 to 27 in order. Example: id 6 is 0-6 and id 7 is 1-1.
			for (int i = 0; i < 7; i++) {
				for (int j = i; j < 7; j++) {
					Collection.Add (new Bone (i, j, id++));
				}
			}
		}
	}
}

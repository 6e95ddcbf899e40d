using System.Collections;
using System.Collections.Generic;

namespace ConsoleDomino
{
	/// <summary>
	/// A bone-info list that acts as its own enumerator. GetEnumerator returns this object, so the
	/// position is shared by every pass. MoveNext resets the index after the last item, so a full
	/// foreach can run again.
	/// </summary>
	public class BoneInfoCollection : IEnumerator, IEnumerable
	{
		List<BoneInfo> collection;

		public BoneInfoCollection ()
		{
			collection = new List<BoneInfo> ();

		}

		public BoneInfoCollection (params BoneInfo[] args)
		{
			collection = new List<BoneInfo> (args);
		}

		public BoneInfo this [int index] { 

			get { return collection [index]; } 
			set { collection [index] = value; } 
		}

		public void Add(BoneInfo boneInfo){
			collection.Add (boneInfo);
		}

		public void RemoveAt(int index){
			collection.RemoveAt (index);
		}

		/// <summary>
		/// The enumeration position. Current throws until MoveNext has been called.
		/// </summary>
		int index = -1;

		public object Current {
			get { return collection [index]; }
		}

		public IEnumerator GetEnumerator ()
		{
			return this;
		}

		public bool MoveNext ()
		{
			if (++index < collection.Count) {
				return true;
			} else {
				Reset ();
				return false;
			}
		}

		public void Reset ()
		{
			index = -1;
		}

		public int Count { get { return collection.Count; } }

		public override string ToString ()
		{
			return string.Format (Utils.ListToString (collection));
		}

	}
}

/*
 * Links a bone to a player index and an optional number, which defaults to -1.
 */
namespace ConsoleDomino
{
	public class BoneInfo
	{
		public BoneInfo (Bone bone, int index) : this(bone, index, -1)
		{

		}

		public BoneInfo (Bone bone, int index, int number)
		{
			IdPlayer = index;
			Current = bone;
			Number = number;
		}

		public Bone Current { get; set; }

		public int IdPlayer { get; set; }

		public int Number { get; set; }

		public override string ToString ()
		{
			return string.Format ("[Bone={0}, Id={1}, N={2}]", Current, IdPlayer, Number);
		}

	}

}

using System.Collections.Generic;

namespace ConsoleDomino
{
	/// <summary>
	/// A player's hand together with seat id, robot flag, name and Statistic.
	/// </summary>
	public class BonesPlayer : BonesCollection
	{
		protected BonesPlayer ()
		{
		}

		public BonesPlayer (int id, bool isRobot, int levelOfDifficulty, string namePlayer) : this ()
		{
			Id = id;
			IsRobot = isRobot;
			PlayerName = namePlayer;
			// Seat 0 gets 5; every other seat gets 1.
			LevelOfDifficulty = id == 0 ? 5 : 1;
			this.Statistic = new Statistic (id);
		}


		public int Id{ get; protected set; }

		public bool IsRobot{ get; protected set; }

		public int LevelOfDifficulty{ get; protected set; }

		public string PlayerName{ get; set; }

		public Statistic Statistic { get; protected set; }

		public void Initialization (List<Bone> initialBones)
		{
			// Keeps the given list itself as the hand.
			Collection = initialBones;
		}

		public Bone BonePush (Bone bone)
		{
			Collection.Add (bone);
			return bone;
		}

		/// <summary>
		/// Matches by Id and returns the argument, not the removed object. Returns null when the id
		/// is not in the hand.
		/// </summary>
		public Bone BonePull (Bone bonePlayer)
		{
			for (int i = 0; i < Collection.Count; i++) {
				if (Collection[i].Id == bonePlayer.Id) {
					Collection.RemoveAt (i);
					return bonePlayer;
				}
			}
			return null;
		}

		// List players bone, which can played
		public List<Bone> GetAvailable (List<Bone> availableField)
		{
			// Keeps hand bones that pair with at least one open field end.
			List<Bone> result = new List<Bone> ();
			foreach (Bone b in Collection) {
				if (b.Pairing (availableField)) {
					result.Add (b);
				}
			}
			return result;
		}
	}
}

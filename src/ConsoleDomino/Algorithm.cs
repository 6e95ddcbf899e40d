/*
 * Picks moves for a computer domino player and settles two start-of-game questions: who opens, and
 * whether the deal must be retaken. The opener holds the best double by PriorityDouble, or else
 * the highest-valued bone. GetOptimalChoice tries three hand-versus-field tiers in order. Each
 * tier gathers playable bones, drops duplicates by Id and plays the largest, and a final fallback
 * plays the largest playable bone. The code treats each index of a GetValuesFrequent array as a
 * value.
 */
using System.Collections.Generic;
using System.Linq;

namespace ConsoleDomino
{
    public class Algorithm : AlgorithmUtils
    {
        public Algorithm()
        {
            // Ranking for opening doubles, where a lower index wins: a Number of 1 beats 0, and 0
            // beats 2 through 6.
            PriorityDouble = new int[] { 1, 0, 2, 3, 4, 5, 6 };
        }

        public int[] PriorityDouble { get; set; }

        /// <summary>
        /// Each BoneInfo carries its owner's Id, so the caller learns both the opening bone and who
        /// holds it.
        /// </summary>
        public virtual BoneInfo GetPlayerFirst(BonesPlayer[] players)
        {
            BoneInfoCollection doubles = GetDoubleByPlayers(players);
            int maxDouble = 0;
            if (doubles.Count > 0)
            {
                for (int i = 0; i < doubles.Count; i++)
                {
                    // Each Number is overwritten in place with its rank in PriorityDouble, so
                    // after the loop the collection holds ranks, not values. Example: Numbers 0
                    // and 1 become ranks 1 and 0, so the entry that had 1 is chosen.
                    int number = System.Array.IndexOf(PriorityDouble, doubles[i].Number);
                    doubles[i].Number = number;
                    // At i = 0 the entry is compared with itself after conversion. Strict
                    // less-than keeps the earlier entry on ties.
                    if (number < doubles[maxDouble].Number)
                    {
                        maxDouble = i;
                    }
                }

                return doubles[maxDouble];
            }
            else
            {
                // With no doubles anywhere, each player contributes their largest bone and the
                // highest Number wins; ties go to the earlier player.
                doubles = GetMaxBoneByPlayers(players);
                for (int j = 0; j < doubles.Count; j++)
                {
                    if (doubles[j].Number > doubles[maxDouble].Number)
                    {
                        maxDouble = j;
                    }
                }

                return doubles[maxDouble];
            }
        }

        /// <summary>
        /// Gathers every double from every player, tagged with the owner's Id and with SideA passed
        /// as the number.
        /// </summary>
        protected BoneInfoCollection GetDoubleByPlayers(BonesPlayer[] players)
        {
            BoneInfoCollection result = new BoneInfoCollection();
            for (int i = 0; i < players.Length; i++)
            {
                foreach (Bone bone in players[i].Collection)
                {
                    if (bone.IsDouble)
                    {
                        result.Add(new BoneInfo(bone, players[i].Id, bone.SideA));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one entry per player from GetMaxBone(false), ranked by that bone's GetValue
        /// total.
        /// </summary>
        protected BoneInfoCollection GetMaxBoneByPlayers(BonesPlayer[] players)
        {
            BoneInfoCollection result = new BoneInfoCollection();

            foreach (BonesPlayer player in players)
            {
                Bone bone = player.GetMaxBone(false);
                result.Add(new BoneInfo(bone, player.Id, bone.GetValue()));
            }

            return result;
        }

        /// <summary>
        /// Signals a redeal when any player holds five or more doubles, or when any count in a
        /// player's GetValuesFrequent array exceeds 6.
        /// </summary>
        public virtual bool CheckRetake(BonesPlayer[] players)
        {
            foreach (BonesPlayer player in players)
            {
                int countDouble = 0;
                foreach (Bone bone in player.Collection)
                {
                    if (bone.IsDouble)
                    {
                        countDouble++;
                    }
                }

                if (countDouble > 4)
                {
                    return true;
                }
            }

            foreach (BonesPlayer player in players)
            {
                int[] frequent = GetValuesFrequent(player.Collection);
                int length = frequent.Length;
                for (int i = 0; i < length; i++)
                {
                    if(frequent[i] > 6)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tiers run in order and the first that finds a bone returns. result is shared by all
        /// tiers but is always empty when a tier falls through, because a tier that adds anything
        /// returns before the next one starts.
        /// </summary>
        public virtual PlayerAction GetOptimalChoice(GameField field, BonesPlayer player)
        {
            List<Bone> playerBone = player.Collection;
            List<Bone> collectionField = field.Collection;
            List<Bone> availableField = field.GetAvailable();
            List<Bone> availablePlayer = player.GetAvailable(availableField);
            List<PlayerAction> availablePlayerAction = field.GetAvailablePlayerAction();
            List<Bone> result = new List<Bone>();  
            List<int> common;
            int numCommonMax= 0;

            #region Right in the corner

            if (playerBone.Count > 5)
            {
                List<Bone> tramitionalBones;
                if ((tramitionalBones = GetBonesDouble(playerBone)).Count > 1)
                {
                    int uniqueValue = 0;
                    for (int i = 0; i < tramitionalBones.Count; i++)
                    {
                        for (int j = 0; j < playerBone.Count; j++)
                        {
                            if (!playerBone[j].IsDouble)
                            {
                                if (tramitionalBones[i].SideA == playerBone[j].SideA || tramitionalBones[i].SideA == playerBone[j].SideB)
                                {
                                    uniqueValue++;
                                }
                            }
                        }

                        if (uniqueValue == 0)
                        {
                            tramitionalBones.RemoveAt(i);
                        }
                    }

                    if (tramitionalBones.Count > 1)
                    {
                        for (int i = 0; i < playerBone.Count; i++)
                        {
                            if (CheckTransitionBone(playerBone[i], tramitionalBones[0], tramitionalBones[1]))
                            {
                                
                            }
                        }
                    }
                }
            }

            #endregion

            #region common (2,2)

            // Tier one keeps values held at least twice in hand and seen at least twice on the
            // field, and holds back the highest of them by playing only onto ends whose free value
            // differs. Example: common values 2 and 5 give numCommonMax 5, so ends showing 5 are
            // skipped.
            if ((common = FindCommonValue(playerBone, 2, collectionField, 2)).Count > 0)
            {
                numCommonMax = common.Max();
                foreach (Bone myBone in availableField)
                {
                    if (myBone.GetFreeValue() != numCommonMax)
                    {
                        foreach (Bone anotherBone in availablePlayer)
                        {
                            if (myBone.Pairing(anotherBone))
                            {
                                result.Add(anotherBone);
                            }
                        }
                    }
                }

                if (result.Count > 0)
                {
                    // A bone that pairs with several ends is added several times, so duplicates
                    // are removed by Id before GetBoneMax picks the largest.
                    return PlayerActionAddBoneMove(availablePlayerAction, GetBoneMax(RemoveDuplicate(result)));
                }
            }
            #endregion

            #region common (1,3)

            // Tier two takes a value held once and seen at least three times on the field. It
            // applies only if some open end shows that value, and then it plays onto the other
            // ends.
            if ((common = FindCommonValue(playerBone, 1, collectionField, 3)).Count > 0)
            {
                numCommonMax = common.Max();
                if(GetCountBoneFree(numCommonMax, availableField) > 0)
                {
                    foreach (Bone myBone in availableField)
                    {
                        if (myBone.GetFreeValue() != numCommonMax)
                        {
                            foreach (Bone anotherBone in availablePlayer)
                            {
                                if (myBone.Pairing(anotherBone))
                                {
                                    result.Add(anotherBone);
                                }
                            }
                        }
                    }

                    if (result.Count > 0)
                    {
                        return PlayerActionAddBoneMove(availablePlayerAction, GetBoneMax(RemoveDuplicate(result)));
                    }
                }
            }
            #endregion

            #region common most (3)

            // Tier three: the code treats -1 as no value held at least three times. Otherwise,
            // hand bones carrying that value are played onto ends that don't show it.
            numCommonMax = GetValuesFrequentMost(3, playerBone);

            if (numCommonMax > -1)
            {
                foreach (Bone playerB in availablePlayer)
                {
                    if (playerB.SideA == numCommonMax || playerB.SideB == numCommonMax)
                    {
                        foreach (Bone fieldBone in availableField)
                        {
                            if (fieldBone.GetFreeValue() != numCommonMax && fieldBone.Pairing(playerB))
                            {
                                result.Add(playerB);
                            }
                        }
                    }
                }

                if (result.Count > 0)
                {
                    return PlayerActionAddBoneMove(availablePlayerAction, GetBoneMax(RemoveDuplicate(result)));
                }
            }
            #endregion

            // Fallback: plays the largest bone that fits any open end, using a freshly fetched
            // action list.
            return PlayerActionAddBoneMove(field.GetAvailablePlayerAction(), GetBoneMax(availablePlayer));
        }

        /// <summary>
        /// Alternative to GetOptimalChoice that picks a random bone among those playable on the
        /// availableField supplied by the caller.
        /// </summary>
        public PlayerAction GetStepRandom(GameField field, BonesPlayer player, List<Bone> availableField)
        {
            Bone bone = Utils.SelectRandom<Bone>(player.GetAvailable(availableField));
            return PlayerActionAddBoneMove(field.GetAvailablePlayerAction(), bone);
        }

        /// <summary>
        /// Returns every value index whose count reaches countA in A and countB in B. b is indexed
        /// over a's range, so both arrays must have equal length. Example: a[4] = 2 and b[4] = 3
        /// with thresholds 2 and 2 adds 4.
        /// </summary>
        protected List<int> FindCommonValue(List<Bone> A, int countA, List<Bone> B, int countB)
        {
            List<int> result = new List<int>();
            int[] a = GetValuesFrequent(A);
            int[] b = GetValuesFrequent(B);

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] >= countA && b[i] >= countB)
                {
                    result.Add(i);
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps the first bone for each Id, edits the given list in place and returns that same
        /// list. The j-- re-checks the element that shifts into the removed slot, so Ids 3,5,3,3
        /// become 3,5.
        /// </summary>
        protected List<Bone> RemoveDuplicate(List<Bone> result)
        {
            for (int i = 0; i < result.Count; i++)
            {
                for (int j = i + 1; j < result.Count; j++)
                {
                    if (result[i].Id == result[j].Id)
                    {
                        result.RemoveAt(j);
                        j--;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Counts the bones whose free value equals findValue; tier two uses this count to require
        /// that the value is showing.
        /// </summary>
        private int GetCountBoneFree(int findValue, List<Bone> list)
        {
            int count = 0;
            for(int i = 0; i < list.Count; i++)
            {
                if(list[i].GetFreeValue() == findValue)
                {
                    count++;
                }
            }

            return count;
        }
    }
}

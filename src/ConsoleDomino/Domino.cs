/*
 * Runs the rules of a domino round and keeps the score across rounds. Manager makes a new heap for
 * each round and deals hands through PlayersCollection. It picks the opening bone and each later
 * move through its algorithm, then adds up the bones left in each hand into that player's
 * Statistic. ManagerSeaGoat replaces the win, fish and scoring rules, giving special worth to
 * bones of value 0 and 12. PlayersCollection owns the player array and the index of the player to
 * move, which SelectFirstAction sets and MoveNext advances with wrap-around.
 */
using System;
using Debug = UnityEngine.Debug;

namespace ConsoleDomino
{
    /// <summary>
    /// Manager for the sea goat game rules
    /// </summary>
    public class ManagerSeaGoat : Manager
    {
        /// <summary>
        /// Two players get Bone.COUNT bones each and any other player count gets 5; a game ends
        /// once a total reaches 125.
        /// </summary>
        public ManagerSeaGoat(int countPlayer)
        {
            this.CountBone = countPlayer == 2 ? Bone.COUNT : 5;
            this.CountPlayers = countPlayer;
            this.IsMultipleMove = true;
            this.ScoreEndGame = 125;
            this.AspirationPlayer = false;

            this.algorithm.PriorityDouble = new int[] { 0, 1, 2, 3, 4, 5, 6 };
            this.Players = new PlayersCollection(CountPlayers, CountBone);
            this.Field = new GameField(false);
        }

        public override Bone SelectFirstAction()
        {
            var playerInfo = this.algorithm.GetPlayerFirst(this.Players.Players);
            this.Players.SetCurrentId(playerInfo.IdPlayer);
            var boneFirst = this.Players.Current.BonePull(playerInfo.Current);
            this.Field.Initialization(boneFirst);
            return boneFirst;
        }

        /// <summary>
        /// Only the winner and the fisher score, and each takes the sum of GetPlayerScore over
        /// every hand, their own included. CountWinOrFish runs first, so last round's Score goes to
        /// history before Score is cleared. Example: with two players, the winner's empty hand
        /// scores 0 and the other hand 30, so the winner gets Score 30 and ScoreTotal grows by 30;
        /// a sum of 20 would credit nothing.
        /// </summary>
        public override void CalculateStatistic(int indexWin, int indexFish)
        {
            int countScore = 0;
            this.RoundInfo.SetWinFish(indexWin, indexFish);

            foreach (var player in this.Players.Players)
            {
                player.Statistic.CountWinOrFish(indexWin, indexFish);
                countScore += this.GetPlayerScore(player);
                player.Statistic.Score = 0;
            }

            // When both indices are set, each of those players is credited the same countScore.
            if (indexWin > -1)
            {
                this.SetScorePlayer(this.Players.GetPlayerById(indexWin).Statistic, countScore);
            }

            if (indexFish > -1)
            {
                this.SetScorePlayer(this.Players.GetPlayerById(indexFish).Statistic, countScore);
            }
        }

        /// <summary>
        /// If the last move played a bone of value 0, that move's player wins the game at once. A
        /// bone of value 12 does the same only while the highest Score is above 25. In both cases
        /// IndexWinSpecial keeps the winner's id; otherwise the base 125-point total check decides.
        /// </summary>
        public override int CheckGameOver()
        {
            Debug.LogError(this.Players.GetPlayerById(this.GetIndexMaxScore()).Statistic.Score);
            if (this.LastAction.BoneMove.GetValue() == 0)
            {
                return this.IndexWinSpecial = this.LastAction.IndexPlayer;
            }
            else if (this.LastAction.BoneMove.GetValue() == 12 && this.Players.GetPlayerById(this.GetIndexMaxScore()).Statistic.Score > 25)
            {
                return this.IndexWinSpecial = this.LastAction.IndexPlayer;
            }

            return base.CheckGameOver();
        }

        /// <summary>
        /// Only the player to move is checked, so a winner is found only while the player who
        /// emptied their hand is still current; otherwise it returns -1.
        /// </summary>
        public override int GetPlayerWin()
        {
            return this.Players.Current.Collection.Count == 0 ? this.Players.Current.Id : -1;
        }

        /// <summary>
        /// When the fisher's own hand scores under 25, the round carries the message key
        /// move_on_hundred; every other case sets it to null, so an old key never survives a call.
        /// </summary>
        public override int GetPlayerFish()
        {
            var indexFish = base.GetPlayerFish();
            if (indexFish > -1 && this.GetPlayerScore(this.Players.GetPlayerById(indexFish)) < 25)
            {
                this.RoundInfo.Message = "move_on_hundred";
            }
            else
            {
                this.RoundInfo.Message = null;
            }

            return indexFish;
        }

        /// <summary>
        /// A lone bone of value 0 counts 25 and a lone 12 counts 50. A pair counts 75 only when its
        /// special values add to 75, e.g. 0 and 12 give 25 + 50. Anything else, including a pair
        /// that misses 75, falls back to the plain sum of values, so 12 and 3 score 15.
        /// </summary>
        protected override int GetPlayerScore(BonesPlayer player)
        {
            var score = 0;
            if (player.Collection.Count == 1 && player.Collection[0].GetValue() == 0)
            {
                return 25;
            }

            if (player.Collection.Count == 1 && player.Collection[0].GetValue() == 12)
            {
                return 50;
            }

            if (player.Collection.Count == 2)
            {
                var specialScore = 0;
                foreach (var bone in player.Collection)
                {
                    var value = bone.GetValue();
                    specialScore += value == 0 ? 25 : value == 12 ? 50 : value;
                }

                if (specialScore == 75)
                {
                    return specialScore;
                }
            }

            foreach (var bone in player.Collection)
            {
                score += bone.GetValue();
            }

            return score;
        }

        /// <summary>
        /// Totals under 25 credit nothing and leave Score at the 0 set by the loop in
        /// CalculateStatistic.
        /// </summary>
        private void SetScorePlayer(Statistic playerStatistic, int countScore)
        {
            if (countScore >= 25)
            {
                playerStatistic.ScoreTotal += playerStatistic.Score = countScore;
            }
        }
    }

    /// <summary>
    /// Manager game, that implimented all logic in Domino
    /// </summary>
    public class Manager : ManagerBase
    {
        /// <summary>
        /// Shared setup for each rules variant: the random source is the process-wide one from
        /// Utils, and the round counter starts at 0.
        /// </summary>
        protected Manager()
        {
            this.algorithm = new Algorithm();
            this.CountInitialization = 0;
            this.random = Utils.RandomValue;
            this.RoundInfo = new RoundEventInfo();
        }

        /// <summary>
        /// Same defaults as the sea goat variant, but IsMultipleMove is not set here. Players holds
        /// empty slots until SetNames fills them, so SetNames must run before Initialization.
        /// </summary>
        public Manager(int countPlayers)
            : this()
        {
            this.CountBone = countPlayers == 2 ? Bone.COUNT : 5;
            this.CountPlayers = countPlayers;
            this.ScoreEndGame = 125;
            this.AspirationPlayer = false;

            this.algorithm.PriorityDouble = new int[] { 0, 1, 2, 3, 4, 5, 6 };
            this.Players = new PlayersCollection(CountPlayers, CountBone);
            this.Field = new GameField(false);
        }

        public string TournamentParam { get; set; }

        public virtual bool AspirationPlayer { get; protected set; }

        public int CountPlayers { get; protected set; }

        public int CountBone { get; protected set; }

        public int CountInitialization { get; protected set; }

        public int ScoreEndGame { get; protected set; }

        public int IndexWinSpecial { get; set; }

        public RoundEventInfo RoundInfo { get; set; }

        /// <summary>
        /// Starts a round with a fresh heap and no special winner. The round counter rises by one
        /// and is copied into RoundInfo.RoundId. Each player is dealt CountBone bones, and the
        /// first slot becomes current.
        /// </summary>
        public virtual void Initialization()
        {
            this.Heap = new BonesHeap();
            this.CountInitialization++;
            this.IndexWinSpecial = -1;
            this.Players.Initialization(this.Heap);
            this.RoundInfo.RoundId = this.CountInitialization;
        }

        /// <summary>
        /// One comma-separated entry is picked at random and split, so it must hold at least
        /// CountPlayers names; each call replaces every player object.
        /// </summary>
        public void SetNames(string[] names)
        {
            var itemNames = Utils.SelectRandom(names).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            this.Players.SetNames(itemNames);
        }

        /// <summary>
        /// An empty name keeps the first player's current name.
        /// </summary>
        public void SetMyName(string name)
        {
            if (name.Length > 0)
            {
                this.Players.Players[0].PlayerName = name;
            }
        }

        public virtual bool CheckRetake()
        {
            return this.algorithm.CheckRetake(this.Players.Players);
        }

        /// <summary>
        /// The algorithm chooses who opens and with which bone; that player becomes current, and
        /// the bone leaves their hand to start the field.
        /// </summary>
        public virtual Bone SelectFirstAction()
        {
            var playerInfo = this.algorithm.GetPlayerFirst(this.Players.Players);
            this.Players.SetCurrentId(playerInfo.IdPlayer);
            var boneFirst = this.Players.Current.BonePull(playerInfo.Current);
            this.Field.Initialization(boneFirst);
            return boneFirst;
        }

        /// <summary>
        /// Difficulty level 5 takes the algorithm's optimal choice; any other level picks at random
        /// among the moves allowed by GetAvailableField.
        /// </summary>
        public virtual PlayerAction SelectAction()
        {
            if (this.Players.Current.LevelOfDifficulty == 5)
            {
                return this.algorithm.GetOptimalChoice(this.Field, this.Players.Current);
            }
            else
            {
                return this.algorithm.GetStepRandom(this.Field, this.Players.Current, this.GetAvailableField());
            }
        }

        /// <summary>
        /// Every player, the winner included, adds the raw value of each bone left in hand to Score
        /// and ScoreTotal, so a bone of value 12 counts 12 here. CountWinOrFish runs first, so the
        /// history gets last round's Score.
        /// </summary>
        public virtual void CalculateStatistic(int indexWin, int indexFish)
        {
            this.RoundInfo.SetWinFish(indexWin, indexFish);
            foreach (var player in this.Players.Players)
            {
                player.Statistic.CountWinOrFish(indexWin, indexFish);
                foreach (var bone in player.Collection)
                {
                    player.Statistic.Score += bone.GetValue();
                }

                player.Statistic.ScoreTotal += player.Statistic.Score;
            }
        }

        /// <summary>
        /// Returns the first player in array order whose total reached ScoreEndGame, so on a tie
        /// the lower slot wins; -1 means play goes on.
        /// </summary>
        public virtual int CheckGameOver()
        {
            foreach (var player in this.Players.Players)
            {
                if (player.Statistic.ScoreTotal >= this.ScoreEndGame)
                {
                    return player.Id;
                }
            }

            return -1;
        }

        /// <summary>
        /// Bones of value 12 count 50 and others their own value: 12 and 5 give 55.
        /// </summary>
        protected virtual int GetPlayerScore(BonesPlayer player)
        {
            var score = 0;
            
            foreach (var bone in player.Collection)
            {
                var value = bone.GetValue();
                if (value == 12)
                {
                    value = 50;
                }

                score += value;
            }

            return score;
        }
    }

    /// <summary>
    /// Information about the round
    /// </summary>
    public class RoundEventInfo
    {
        public int RoundId;

        /// <summary>
        /// Id of the round's winner, or -1 when there is none.
        /// </summary>
        public int PlayerWin;

        public int PlayerFish;

        /// <summary>
        /// Message key set by ManagerSeaGoat.GetPlayerFish, or null when there is nothing to
        /// report.
        /// </summary>
        public string Message;

        public void SetWinFish(int indexWin, int indexFish)
        {
            this.PlayerWin = indexWin;
            this.PlayerFish = indexFish;
        }
    }

    public class PlayersCollection
    {
        protected PlayersCollection()
        {
            this.Index = 0;
        }

        public PlayersCollection(int countPlayers, int countBone)
            : this()
        {
            // Slots start null and are filled by SetNames.
            this.Players = new BonesPlayer[countPlayers];
            this.Count = countPlayers;
            this.CountBone = countBone;
        }

        public BonesPlayer[] Players { get; protected set; }

        public BonesPlayer Current
        {
            get { return this.Players[this.Index]; }
            protected set { this.Players[this.Index] = value; }
        }

        public int Index { get; protected set; }

        public int Count { get; protected set; }

        public int CountBone { get; protected set; }

        /// <summary>
        /// Resets the turn to the first slot and draws CountBone bones for each player from the
        /// shared heap, in slot order.
        /// </summary>
        public void Initialization(BonesHeap Heap)
        {
            this.Index = 0;
            for (int i = 0; i < this.Count; ++i)
            {
                this.Players[i].Initialization(Heap.GetRandomBones(this.CountBone));
            }
        }

        public void SetNames(string[] namesPlayer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                this.Players[i] = new BonesPlayer(i, true, Bone.LevelOfDifficulty.Medium, namesPlayer[i]);
            }
        }

        /// <summary>
        /// Matches by Id, not by slot; an unknown id leaves Index unchanged.
        /// </summary>
        public void SetCurrentId(int currentId)
        {
            for (int index = 0; index < this.Players.Length; index++)
            {
                if (this.Players[index].Id == currentId)
                {
                    this.Index = index;
                }
            }
        }

        /// <summary>
        /// Wraps to slot 0 after the last slot: with 2 players, index 1 goes to 0.
        /// </summary>
        public void MoveNext()
        {
            if (++this.Index >= this.Count)
            {
                this.Index = 0;
            }
        }

        /// <summary>
        /// The array holds the players' own Statistic objects, so changes made through it reach the
        /// players.
        /// </summary>
        public Statistic[] GetStatistic()
        {
            var statistic = new Statistic[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                statistic[i] = this.Players[i].Statistic;
            }

            return statistic;
        }

        /// <summary>
        /// Returns null when no player has the id.
        /// </summary>
        public BonesPlayer GetPlayerById(int idPlayer)
        {
            foreach (var player in this.Players)
            {
                if (player.Id == idPlayer)
                {
                    return player;
                }
            }

            return null;
        }
    }
}

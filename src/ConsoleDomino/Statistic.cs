/*
 * Holds one player's scoring state: this round's Score, the running ScoreTotal, win and fish
 * counts, and a history of round scores. The managers call CountWinOrFish once per round to flag
 * and count the result.
 */
using System.Collections.Generic;

namespace ConsoleDomino
{
    /// <summary>
    /// Structure the distribution of points between players
    /// </summary>
    public class Statistic
    {
        public Statistic(int id)
        {
            this.HistoryScore = new List<int>();
            this.Id = id;
        }

        public int Id { get; set; }

        public int Score { get; set; }

        public int ScoreMemory { get; set; }

        public int ScoreTotal { get; set; }

        public int ScoreCountFish { get; set; }

        public int ScoreCountWin { get; set; }

        /// <summary>
        /// Get value, whether the player won
        /// </summary>
        public bool IsWin { get; protected set; }

        /// <summary>
        /// Get value, whether the player fish
        /// </summary>
        public bool IsFish { get; protected set; }

        public List<int> HistoryScore { get; protected set; }

        /// <summary>
        /// Both flags are set again each round, so an old result never lingers. Score moves into
        /// HistoryScore and is cleared, so a round's score must be added after this call, as both
        /// managers do.
        /// </summary>
        public void CountWinOrFish(int indexWin, int indexFish)
        {
            this.IsFish = this.Id == indexFish;
            if (this.IsFish)
            {
                this.ScoreCountFish++;
            }

            this.IsWin = this.Id == indexWin;
            if (this.IsWin)
            {
                this.ScoreCountWin++;
            }

            this.HistoryScore.Add(this.Score);
            this.Score = 0;
        }

        public override string ToString()
        {
            return string.Format(
                "[Statistic: Id={0}, Score={1}, ScoreTotal={2}, ScoreCountFish={3}, ScoreCountWin={4}]", this.Id, this.Score, this.ScoreTotal, this.ScoreCountFish, this.ScoreCountWin);
        }
    }
}

namespace Logic.Domino
{
    /// <summary>
    /// The end of a round (from check_end, with the winner and the fish): the scores are counted
    /// and written in the table; then the game ends, or the table is shown and the next round
    /// follows.
    /// </summary>
    public class ShowResult : GameLogicBase
    {
        public override void OnEnter(params object[] args)
        {
            DominoManager.CalculateStatistic((int)args[1], (int)args[2]);
            ParentAdvanced.DoGlobalEvent(this, "on_statistic_add", new object[] { DominoManager.Players.GetStatistic() });
            if (DominoManager.CheckGameOver() > -1)
            {
                ParentAdvanced.SetActiveLogic("game_end", "show_result");
            }
            else
            {
                ParentAdvanced.SetActiveLogic("statistic", "game_start");
            }
        }
    }
}

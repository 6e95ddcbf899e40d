namespace Logic.Domino
{
    /// <summary>
    /// Shows the score table until its close, then returns to the logic given (a name or the
    /// logic itself) with "statistic".
    /// </summary>
    public class Statistic : GameLogicBase
    {
        public override void OnEnter(params object[] args)
        {
            callback = args[0];
            ParentAdvanced.DoGlobalEvent(this, "on_statistic_show");
        }

        public override void Button(params object[] args)
        {
            if (args[1] as string == "close")
            {
                if (callback is string)
                    ParentAdvanced.SetActiveLogic((string)callback, "statistic");
                else
                    ParentAdvanced.SetActiveLogic((ILogic)callback, "statistic");
            }
        }
    }
}

/*
 * The main menu: entering shows the lobby and sets both curtains, and Button picks the next logic
 * by the button name in args[1]; names not listed change nothing.
 */
namespace Logic.Domino
{
    /// <summary>
    /// The main menu: play (the game selection), the general rules and the scoreboard.
    /// </summary>
    public class Lobby : DominoUnityLogicAdvanced
    {
        public override void OnEnter(params object[] args)
        {
            ParentAdvanced.DoGlobalEvent(this, "on_lobby_show");
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0f, 0.5f);
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 0f, 1.0f);
        }

        public override void Button(params object[] args)
        {
            switch (args[1] as string)
            {
                // Only play hides the lobby before switching; rules and scoreboard switch with it
                // still shown.
                case "play":
                    ParentAdvanced.DoGlobalEvent(this, "on_lobby_hide");
                    ParentAdvanced.SetActiveLogic("game_select");
                    break;
                case "rules":
                    ParentAdvanced.SetActiveLogic("rules");
                    break;
                case "scoreboard":
                    ParentAdvanced.SetActiveLogic("scoreboard");
                    break;
            }
        }
    }
}

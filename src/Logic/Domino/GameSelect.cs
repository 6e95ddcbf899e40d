/*
 * Holds the chosen variant and number of players in fields that start as classic and 2 and keep
 * their values when the logic is left and entered again. OnEnter shows the panel with the current
 * choice, and Button switches on the pressed name in args[1], reading its value from args[2].
 */
namespace Logic.Domino
{
    /// <summary>
    /// The choice of the variant and of the number of players; play starts that game, rules shows
    /// the variant's rules.
    /// </summary>
    public class GameSelect : DominoUnityLogicAdvanced
    {
        private string game = "classic";

        private int countPlayers = 2;

        public override void OnEnter(params object[] args)
        {
            ParentAdvanced.DoGlobalEvent(this, "on_select_show");
            ParentAdvanced.DoGlobalEvent(this, "on_select_count_player", new int[0]);
            ParentAdvanced.DoGlobalEvent(this, "on_select_players", countPlayers);
            ParentAdvanced.DoGlobalEvent(this, "on_select_game", game);
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0f, 0.5f);
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 0f, 1.0f);
        }

        public override void Button(params object[] args)
        {
            switch (args[1] as string)
            {
                case "game_select":
                    game = (string)args[2];
                    ParentAdvanced.DoGlobalEvent(this, "on_select_game", game);
                    break;
                case "count_players":
                    // The count comes as text, so "4" becomes 4; text that is not a number makes
                    // int.Parse throw, and the earlier count stays.
                    countPlayers = int.Parse((string)args[2]);
                    break;
                case "arrow_left":
                    ParentAdvanced.DoGlobalEvent(this, "on_select_left");
                    break;
                case "arrow_right":
                    ParentAdvanced.DoGlobalEvent(this, "on_select_right");
                    break;
                case "rules":
                    // Rules gets only the variant, while play hands both the variant and the count
                    // to game_init.
                    ParentAdvanced.SetActiveLogic("rules", game);
                    break;
                case "play":
                    ParentAdvanced.DoGlobalEvent(this, "on_select_hide");
                    ParentAdvanced.SetActiveLogic("game_init", game, countPlayers);
                    break;
                case "escape":
                case "close":
                    ParentAdvanced.DoGlobalEvent(this, "on_select_hide");
                    ParentAdvanced.SetActiveLogic("lobby");
                    break;
            }
        }
    }
}

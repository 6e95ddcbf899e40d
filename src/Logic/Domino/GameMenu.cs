/*
 * Overlay menu logic. It remembers who opened it, disables the other buttons and shows the menu
 * over a back curtain. Its buttons close the menu and return to the caller, toggle and store
 * music, restart the current game, or fade the front curtain to exit. When the fade ends, the
 * "curtain_exit" notice hides the menu, resets and moves to "lobby". OnExit re-enables buttons
 * whichever way the menu is left.
 */
namespace Logic.Domino
{
    public class GameMenu : DominoUnityLogicAdvanced, ILogic, IUnityLogic
    {
        /// <summary>
        /// This is args[0] from OnEnter, either a logic name string or an ILogic instance;
        /// BackLogic switches back to it.
        /// </summary>
        private object callback;

        #region ILogic
        
        public override void OnEnter(params object[] args)
        {
            callback = args[0];

            ParentAdvanced.DoGlobalEvent(this, "on_button_disable");
            ParentAdvanced.DoGlobalEvent(this, "on_game_menu_show");
            // The two floats go to the curtain as given; CloseMenu and RestartGame send 0f with
            // the same 0.5f.
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0.5f, 0.5f);
        }

        public override void Button(params object[] args)
        {
            if (args[0] as string == "button_menu")
                switch (args[1] as string)
                {
                    case "close":
                        CloseMenu();
                        break;

                    case "exit":
                        ExitGame();
                        break;
                        
                    case "music":
                        SwitchMusic();
                        break;

                    case "restart":
                        RestartGame();
                        break;
                }

            // Escape is matched on args[1] alone, whatever args[0] holds, and closes the menu like
            // "close".
            if (args[1] as string == "escape")
                CloseMenu();
        }

        public override void Mod(params object[] args)
        {
            // This arrives when the front-curtain fade started by ExitGame finishes with its
            // "curtain_exit" tag.
            if (args[0] as string == "curtain_exit")
            {
                ParentAdvanced.DoGlobalEvent(this, "on_curtain_fast_show");
                ParentAdvanced.DoGlobalEvent(this, "on_game_menu_hide");
                ParentAdvanced.DoGlobalEvent(this, "on_reset");
                ParentAdvanced.SetActiveLogic("lobby");
            }
        }

        public override void OnExit(params object[] args)
        {
            ParentAdvanced.DoGlobalEvent(this, "on_button_enable");
        }

        #endregion
		
        private void CloseMenu()
        {
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0f, 0.5f);
            ParentAdvanced.DoGlobalEvent(this, "on_game_menu_hide");
            BackLogic();
        }

        private void ExitGame()
        {
            // The last argument is the tag that comes back to Mod, so the switch to the lobby
            // waits for the fade instead of happening here.
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 1f, 1.5f, "curtain_exit");
            ParentAdvanced.DoGlobalEvent(this, "on_admob_show");
        }
		
        private void SwitchMusic()
        {
            MainSettings.Music = !MainSettings.Music;
            // The stored value is 1 for on and -1 for off.
            SaveData.Set("music", MainSettings.Music ? 1 : -1);
            ParentAdvanced.DoGlobalEvent(this, "on_game_menu_music", MainSettings.Music);
        }
		
        private void RestartGame()
        {
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0f, 0.5f);
            ParentAdvanced.DoGlobalEvent(this, "on_game_menu_hide");
            // Controller.NameGame sets up the same game again, and the stored caller is not
            // returned to.
            ParentAdvanced.SetActiveLogic("game_init", Controller.NameGame);
        }

        private void BackLogic()
        {
            // An exact string type picks the overload that takes a name, and anything else is cast
            // to ILogic. "game_menu" tells the target where control came from.
            if (callback.GetType() == typeof(string))
                ParentAdvanced.SetActiveLogic(callback as string, "game_menu");
            else
                ParentAdvanced.SetActiveLogic(callback as ILogic, "game_menu");
        }
    }
}

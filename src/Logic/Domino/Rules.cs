/*
 * Shows a rules page over the curtains and keeps other buttons disabled while it is open. Closing
 * runs the fore curtain tagged curtain_back, and the Mod call with that tag hides the page and
 * returns to the screen Check recorded.
 */
using ConsoleDomino;

namespace Logic.Domino
{
    public class Rules : DominoUnityLogicAdvanced
    {
        #region logic
        private string callbackLogic = string.Empty;

        public override void OnEnter(params object[] args)
        {
			ParentAdvanced.DoGlobalEvent(this, "on_button_disable");
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0.6f, 0.3f);
			ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 0f, 1.0f);

			ParentAdvanced.DoGlobalEvent(this, "on_rules_show", Check(args));
        }
        public override void Button(params object[] args)
        {
            switch(args[1] as string)
            {
                case "arrow_left": ArrowLeft(); break;
                case "arrow_right": ArrowRight(); break;
                // Escape closes the page just like the close button.
                case "escape":
                case "close": Close(); break;
            }
        }
        public override void Mod(params object[] args)
        {
            if(args[0] as string == "curtain_back")
			{
				ParentAdvanced.DoGlobalEvent(this, "on_rules_hide");
                // The lobby fallback covers an empty callbackLogic, since Check sets a value every
                // time OnEnter runs.
                ParentAdvanced.SetActiveLogic(callbackLogic.Length > 0 ? callbackLogic : "lobby");
			}
        }
        public override void OnExit(params object[] args)
        {
			ParentAdvanced.DoGlobalEvent(this, "on_button_enable");
        }
		#endregion
        #region individual methods
		private string Check(object[] args)
		{
			// With no arguments, the general rules are shown and the exit leads to the lobby. With
			// a game name, that game's rules are shown and the exit leads to game_select.
			if(args.Length == 0)
			{
                callbackLogic = "lobby";
				return GameTextManager.textRules;
			}

            callbackLogic = "game_select";

            switch(args[0] as string)
            {
                case "classic": return GameTextManager.textRulesClassic;
                case "cross": return GameTextManager.textRulesCross;
                case "goat": return GameTextManager.textRulesGoat;
                case "donkey": return GameTextManager.textRulesDonkey;
                case "chchv": return GameTextManager.textRulesChChV;
                case "sea-goat": return GameTextManager.textRulesSeaGoat;
                case "muggins": return GameTextManager.textRulesMuggins;
                // An unknown name passes null to on_rules_show, and the exit still leads to
                // game_select.
                default:return null;
            }
		}
        void ArrowLeft()
        {
        }
        void ArrowRight()
        {
        }
        void Close()
        {
            ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 1f, 0.5f, "curtain_back");
        }
		#endregion
    }
}

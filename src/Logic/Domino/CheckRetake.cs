/*
 * Runs after a deal. On entry it asks for a one-second wait pause, and when that pause ends it
 * asks DominoManager whether the deal needs a retake. On a retake it shows a small message and
 * every hand, and the "close" button restarts through "game_start". Otherwise it moves on to
 * "move_first".
 */
using ConsoleDomino;

namespace Logic.Domino
{
    public class CheckRetake : DominoUnityLogicAdvanced, ILogic, IUnityLogic
    {
        #region ILogic

        public override void OnEnter(params object[] args)
        {
            // The 1f is the pause length sent with the event; End receives "end_wait_pause" when
            // the pause finishes.
            this.ParentAdvanced.DoGlobalEvent(this, "on_wait_pause", 1f);
        }
        
        public override void Button(params object[] args)
        {
            // Only args[1] is read, so a "close" from any source restarts the game.
            switch (args[1] as string)
            {
                case "close":
                    this.ParentAdvanced.DoGlobalEvent(this, "on_small_message_hide");
                    this.ParentAdvanced.SetActiveLogic("game_start");
                    break;
            }
        }

        public override void End(params object[] args)
        {
            switch (args[0] as string)
            {
                case "end_wait_pause":
                    this.Check();
                    break;
            }
        }

        #endregion

        private void Check()
        {
            if (DominoManager.CheckRetake())
            {
                this.ParentAdvanced.DoGlobalEvent(this, "on_small_message_show", GameTextManager.textRetake);
                // Every hand is revealed, and this logic then stays active until "close" is
                // pressed.
                foreach (BonesPlayer player in DominoManager.Players.Players)
                    this.ParentAdvanced.DoGlobalEvent(this, "on_player_show", player.Id, player.Collection);
            } 
            else
            {
                this.ParentAdvanced.SetActiveLogic("move_first");
            }
        }
    }
}

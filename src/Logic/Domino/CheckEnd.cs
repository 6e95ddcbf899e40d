/*
 * Decides what follows a finished move. When DominoManager reports neither a winner nor a fish
 * result, it advances to the next player and starts the waiting logic for player id 0 or the
 * automatic logic for any other id. Otherwise it passes both results to "show_result", and End
 * resumes play once the "end_message" event arrives.
 */
using ConsoleDomino;

namespace Logic.Domino
{
    public class CheckEnd : DominoUnityLogicAdvanced, ILogic, IUnityLogic
    {
        public override void OnEnter(params object[] args)
        {
            int fishlossers = DominoManager.GetPlayerFish();
            int winner = DominoManager.GetPlayerWin();
            // Both getters returning -1 means play goes on; any other value from either one ends
            // the round.
            if (winner == -1 && fishlossers == -1)
            {
                DominoManager.NextPlayer();
                if (DominoManager.Players.Current.Id == 0)
                {
                    this.ParentAdvanced.SetActiveLogic("move_wait_add");
                }
                else
                {
                    this.ParentAdvanced.SetActiveLogic("move_auto_add");
                }
            }
            else
            {
                // "check_end" is sent first as the caller, followed by the raw winner and fish
                // values.
                this.ParentAdvanced.SetActiveLogic("show_result", new object[]{"check_end", winner, fishlossers});
            }
        }

        public override void End(params object[] args)
        {
            if (args[0] as string == "end_message")
            {
                this.ParentAdvanced.DoGlobalEvent(this, "on_message_hide");
                // NextPlayer is not called here, so play resumes with the player who was current
                // when the result was shown.
                if (DominoManager.Players.Current.Id == 0)
                {
                    this.ParentAdvanced.SetActiveLogic("move_wait_add");
                }
                else
                {
                    this.ParentAdvanced.SetActiveLogic("move_auto_add");
                }
            }
        }
    }
}

/*
 * Makes the opening move: the bone DominoManager chooses is pulled from the current player's hand,
 * the field is initialised with it once the pull ends, and check_end follows when the field is
 * complete.
 */
using ConsoleDomino;

namespace Logic.Domino
{
    public class MoveFirst:GameLogicBase,ILogic
    {
        #region logic
        public override void OnEnter(params object[] args)
        {
            // This is set before any event, so Button passes check_end to CheckContextMenu while
            // the opening bone animates.
            callback = "check_end";

            var bone = DominoManager.SelectFirstAction();

            ParentAdvanced.DoGlobalEvent(this, "on_player_pull", DominoManager.Players.Current.Id, bone);
        }
        public override void Button(params object[] args) { CheckContextMenu(callback,args); } //-{ 2015/09/21
        public override void End(params object[] args)
        {
            switch(args[0] as string)
            {
                case "end_player_pull":
                    ParentAdvanced.DoGlobalEvent(this, "on_field_init", args[1], args[2]);
                    break;
                case "end_field_completed":
                    ParentAdvanced.SetActiveLogic("check_end");
                    break;
            }
        }
		#endregion
    }
}

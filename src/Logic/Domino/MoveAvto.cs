/*
 * Plays one computer turn. On entry it reads the open field ends and the playable hand bones; if
 * any bone fits, it reports them, asks DominoManager for an action and starts it. Later End calls
 * chain the steps: after the pause the bone is pulled from the hand, then it is added to the
 * field, and check_end follows once the field is finished.
 */
using ConsoleDomino;

namespace Logic.Domino
{
    public class MoveAvto:MoveBase,ILogic
    {
        #region logic
        private PlayerAction actionPlayer;

        public override void OnEnter(params object[] args)
        {
            callback = this;

			availableField = DominoManager.GetAvailableField();
			availablePlayer = DominoManager.GetAvailablePlayer();

			// With no playable bone, nothing is reported or played from here.
			if (availablePlayer.Count > 0)
			{
				ParentAdvanced.DoGlobalEvent(this, "on_player_info", DominoManager.Players.Current.Id, availablePlayer);
				actionPlayer = DominoManager.SelectAction();
				MoveAction(actionPlayer);
			}
        }
        public override void Button(params object[] args) { CheckContextMenu(callback,args); } //-{ 2015/09/21
        public override void End(params object[] args)
        {
            switch(args[0] as string)
            {
                case "end_wait_pause":
                    ParentAdvanced.DoGlobalEvent(this, "on_player_pull", DominoManager.Players.Current.Id, actionPlayer.BoneMove);
                    break;
                case "end_player_pull":
                    ParentAdvanced.DoGlobalEvent(this, "on_field_add", actionPlayer, args[2]);
                    // From here on, Button passes check_end to CheckContextMenu.
                    callback = "check_end";
                    break;
                case "end_field_completed":
                    ParentAdvanced.SetActiveLogic("check_end");
                    break;
            }
        }
		#endregion
    }
}

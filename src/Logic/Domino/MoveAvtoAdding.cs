/*
 * Draws for the computer until it can move. Each check reports the playable bones and passes to
 * move_auto if there are any. Otherwise it asks the market for a bone, or goes to check_end when
 * the heap is empty. Each drawn bone is pushed into the hand, and the end of that push runs the
 * next check, so the loop stops only on a playable bone or an empty heap.
 */
using ConsoleDomino;

namespace Logic.Domino
{
  public class MoveAvtoAdding:MoveAddingBase, ILogic
  { 
        #region logic
        public override void OnEnter(params object[] args)
        {
            callback = this;
            CheckPlayerAvailable();
        }
        public override void Button(params object[] args) { CheckContextMenu(callback,args); } //-{2015/09/21
        public override void End(params object[] args)
        {
            switch (args[0] as string)
            {
                case "end_player_push":
                    CheckPlayerAvailable();
                    break;
                case "end_market_pull":
                    PlayerBonePush((BoneUnity)args[1]);
                    break;
            }
        }
		#endregion
        #region individual methods
        private void CheckPlayerAvailable()
        {
            var availablePlayer = DominoManager.GetAvailablePlayer(); 

			ParentAdvanced.DoGlobalEvent(this, "on_player_info", DominoManager.Players.Current.Id, availablePlayer);

            if (availablePlayer.Count > 0)
            {
                ParentAdvanced.SetActiveLogic("move_auto");
            }
            else
            {
                if (DominoManager.Heap.Collection.Count > 0)
                {
                    ParentAdvanced.DoGlobalEvent(this, "on_market_pull");
                }
                else
                {
                    ParentAdvanced.SetActiveLogic("check_end");
                }
            }
        }
		#endregion
    }
}

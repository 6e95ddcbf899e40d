/*
 * Makes the human draw from the market until a bone fits. Each check reports the playable bones
 * and moves to move_wait if there are any. It goes to check_end if the heap is empty, and
 * otherwise arms the market button. One press pushes a bone into the hand, and the end of that
 * push repeats the check.
 */
using ConsoleDomino;
using Logic.Domino;

namespace Logic.Domino
{
  public class MoveWaitAdding:MoveAddingBase,ILogic
    {
        /// <summary>
        /// A check arms this flag and a press clears it, so each press draws at most one bone
        /// before the next check.
        /// </summary>
        bool resolution;

        #region logic
        public override void OnEnter(params object[] args)
        {
            callback = this;
            CheckPlayerAvailable();
        }
        public override void Button(params object[] args)
        {
            if (resolution && args[0] as string == "button_market")
            {
                resolution = false;
                PlayerBonePush((tk2dSimpleButton)args[1]);
            }
            CheckContextMenu(callback,args); //-{ 2015-10-05
        }
        public override void End(params object[] args)
        {
            switch (args[0] as string)
            {
                case "end_player_push":
                    CheckPlayerAvailable();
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
                ParentAdvanced.SetActiveLogic("move_wait");
            }
            else
            {
                if (DominoManager.Heap.Collection.Count == 0)
                {
                    ParentAdvanced.SetActiveLogic("check_end");
                }
                else
                {
                    resolution = true;
                }
            }
        }
		#endregion
    }
}

/*
 * Handles a human turn: the player clicks one open end on the field and one bone in hand, and once
 * both are chosen the matching action is paired and played. When DominoManager allows multiple
 * moves and the hand holds at least two doubles, the turn continues after each double. Choice is
 * then limited to the remaining doubles until a non-double is played or the player passes with
 * close. When a played double can be closed, an ok or cancel message decides whether that bone is
 * closed as the move runs. Control passes to check_end only after the field finishes and no
 * message or double is pending.
 */
using System;
using System.Collections.Generic;
using ConsoleDomino;

namespace Logic.Domino
{
    public class MoveWait:MoveBase,ILogic
    {
        private PlayerAction actionPlayer;
        private List<PlayerAction> actionPlayers;
        private List<int> listSelect = new List<int>();
        /// <summary>
        /// These are the selected field-end and hand-bone ids; -1 means nothing is chosen.
        /// </summary>
        private int idField;
        private int idPlayer;
        /// <summary>
        /// These hold the doubles still playable this turn and the actions already played from
        /// them.
        /// </summary>
        private List<Bone> multipleMove;
        private List<PlayerAction> multiplePlayerActions;
        private Bone lastBone;
        /// <summary>
        /// This is true while the close-double message waits for ok or cancel, and it holds back
        /// check_end.
        /// </summary>
        private bool isMessageShow;

        #region logic
        public MoveWait()
        {
            multipleMove = new List<Bone>();
            multiplePlayerActions = new List<PlayerAction>();
        }
        public override void OnEnter(params object[] args)
        {
            callback = this;
            listSelect.Clear();

            multipleMove.Clear();
            multiplePlayerActions.Clear();

            availableField = DominoManager.GetAvailableField();

            availablePlayer = DominoManager.GetAvailablePlayer();

            actionPlayers = DominoManager.Field.GetAvailablePlayerAction();

            // For example, doubles 2-2, 5-5 and 6-6 in hand give three entries. A lone double is
            // dropped, so one double never starts a multiple move.
            if (DominoManager.IsMultipleMove)
            {
                foreach (var bone in availablePlayer)
                {
                    if (bone.IsDouble)multipleMove.Add(bone);
                }
                if (multipleMove.Count < 2)multipleMove.Clear();
            }

            idField = -1;
            idPlayer = -1;

            isMessageShow = false;
        }
        public override void End(params object[] args)
        {
            switch (args[0] as string)
            {
                case "end_player_pull":
                    ParentAdvanced.DoGlobalEvent(this, "on_field_add", actionPlayer, args[2]);
                    callback = "check_end";
                    break;
                case "end_field_completed":
                    MoveCompleted();
                    break;
            }
        }
        public override void Button(params object[] args)
        {
            switch (args[1] as string)
            {
                case "bone":
                    ClickButtonBone(args[2] as string);
                    break;
                case "close": 
                    ParentAdvanced.SetActiveLogic("check_end");
                    break;
                case "cancel":
                    ClickButtonCancel();
                    break;
                case "ok":
                    ClickButtonOk();
                    break;
            }
            // This runs after every button press. It passes callback, which becomes check_end once
            // a bone has been pulled.
            CheckContextMenu(callback, args); //-{ 2015-10-05
        }
		#endregion
        #region individual methods
        void ClickButtonBone(string args)
        {
            int id = int.Parse(args);
            // An id among the open field ends selects that end; any other id is treated as a hand
            // bone.
            if (CheckInclude(id, availableField))
            {
                idField = id;
            }
            else
            {
                SelectBonePlayer(id);
            }
            // Pairing is tried only once both sides are chosen, and either side can be clicked
            // first.
            if (idPlayer > -1 && idField > -1) Check();
        }
        void ClickButtonOk()
        {
            // RunCourse sets lastBone, so it must run before the close event reads lastBone.Id.
            RunCourse();
            ParentAdvanced.DoGlobalEvent(this, "on_field_bone_close", lastBone.Id);
            lastBone.Close();
            MessageCloseBone(false);
        }
        void ClickButtonCancel()
        {
            RunCourse();
            MessageCloseBone(false);
        }
        public override void OnExit(params object[] args)
        {
            if (DominoManager.IsMultipleMove)
            {
                ParentAdvanced.DoGlobalEvent(this, "on_message_pass_hide");
            }
        }
        void SelectBone(int id)
        {
            // Clicking the selected hand bone again deselects it.
            if (id == idPlayer)
            {
                ParentAdvanced.DoGlobalEvent(this, "on_select_reset");
                idPlayer = -1;
            }
            else
            {
                ParentAdvanced.DoGlobalEvent(this, "on_select_bone", idPlayer = id);
            }
        }
        void Check()
        {
            // When no action starts at the chosen end, the selection stays and nothing is played.
            if ((actionPlayer = FindActionPlayer(idField, actionPlayers)) == null) return;
            actionPlayer.BoneField = FindBoneById(idField, availableField);
            actionPlayer.BoneMove = FindBoneById(idPlayer, availablePlayer);
            if (actionPlayer.Pairing())
            {
                // A bone that is not a double ends the turn, whatever doubles are left.
                if (!actionPlayer.BoneMove.IsDouble) multipleMove.Clear();
                // For example, with 5-5 and 6-6 listed, playing 5-5 records the action and leaves
                // 6-6 as the only choice.
                if (multipleMove.Count > 0)
                {
                    multiplePlayerActions.Add(actionPlayer);
                    for (var i = 0; i < multipleMove.Count; i++)
                    {
                        if (multipleMove[i].Id == actionPlayer.BoneMove.Id) multipleMove.RemoveAt(i);
                    }
                }
                // A closable double waits for the message, and the move runs only after ok or
                // cancel.
                if (DominoManager.IsCloseDouble && actionPlayer.BoneMove.IsDouble && DominoManager.Field.CheckDouble())
                {
                    MessageCloseBone(true);
                }
                else
                {
                    RunCourse();
                }
            }
            listSelect.Clear();
        }
        void RunCourse()
        {
            ParentAdvanced.DoGlobalEvent(this, "on_select_reset");

            lastBone = actionPlayer.BoneMove;
            MoveAction(actionPlayer);

            // The next double is picked afresh, on the ends the field now shows.
            idField = idPlayer = -1;
            availableField = DominoManager.GetAvailableField();
            actionPlayers = DominoManager.Field.GetAvailablePlayerAction();

            // Remaining doubles are offered again with the pass message; otherwise the message is
            // hidden.
            if (multipleMove.Count > 0)
            {

				ParentAdvanced.DoGlobalEvent(this, "on_player_info", DominoManager.Players.Current.Id, multipleMove);
                ParentAdvanced.DoGlobalEvent(this, "on_message_pass_show", string.Empty);
            }
            else
            {
                ParentAdvanced.DoGlobalEvent(this, "on_message_pass_hide");
            }
        }
        void MoveCompleted()
        {
            // A pending message or remaining doubles keep the turn open; the player then ends it
            // with the close button.
            if (!isMessageShow && multipleMove.Count == 0)
            {
                ParentAdvanced.SetActiveLogic("check_end");
            }
        }
        PlayerAction FindActionPlayer(int idField, List<PlayerAction> actionPlayers)
        {
            var i = 0;
            while (i < actionPlayers.Count)
            {
                if (actionPlayers[i].BoneField.Id == idField)
                {
                    return actionPlayers[i];
                }
                i++;
            }
            return null;
        }
        void SelectBonePlayer(int id)
        {
            // After the first double is played, only the remaining doubles can be selected.
            if (multiplePlayerActions.Count > 0)
            {
                if (CheckInclude(id, multipleMove))
                {
                    SelectBone(id);
                }
            }
            else
            {
                if (CheckInclude(id, availablePlayer))
                {
                    SelectBone(id);
                }
            }
        }
        void MessageCloseBone(bool enabled)
        {
            isMessageShow = enabled;
            if (enabled)
            {
                ParentAdvanced.DoGlobalEvent(this, new LogicEventArgs("on_message_close_show", GameTextManager.textCloseBone));
            }
            else
            {
                ParentAdvanced.DoGlobalEvent(this, new LogicEventArgs("on_message_close_hide"));
            }
        }
		#endregion
    }
}

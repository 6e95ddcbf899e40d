/*
 * Base for move logics. It holds the bones a player can play and those on the field, applies a
 * chosen PlayerAction through DominoManager, updates the view, and offers linear lookups of bones
 * by id.
 */
using ConsoleDomino;
using System;
using System.Collections.Generic;

namespace Logic.Domino
{
    public class MoveBase : GameLogicBase, ILogic, IUnityLogic
    {
        #region Properties

        /// <summary>
        /// Filled by derived logics; not read in this class.
        /// </summary>
        protected List<Bone> availablePlayer;

        protected List<Bone> availableField;

        #endregion

        #region Methods

        protected void MoveAction(PlayerAction actionPlayer)
        {
            // The bone leaves the current hand, and the pull event fires, only if DominoManager
            // accepts the action; a refused action throws and leaves the hand unchanged.
            if (DominoManager.SetAction(actionPlayer))
            {
                DominoManager.Players.Current.BonePull(actionPlayer.BoneMove);
                ParentAdvanced.DoGlobalEvent(this, "on_player_pull", DominoManager.Players.Current.Id, actionPlayer.BoneMove);
            }
            else
            {
                throw new Exception("Error: Unable to make a move: ");
            }
        }

        /// <summary>
        /// Returns the first bone in bones order whose id is anywhere in idList, not the bone
        /// matching the first id. For example, bones with ids [7, 3] and idList [3, 7] returns the
        /// id-7 bone; if nothing matches, it returns null.
        /// </summary>
        protected Bone FindBoneById(List<int> idList, List<Bone> bones)
        {
            for (int i = 0; i < bones.Count; i++)
                for (int j = 0; j < idList.Count; j++)
                    if (bones[i].Id == idList[j])
                        return bones[i];

            return null;
        }

        protected Bone FindBoneById(int id, List<Bone> bones)
        {
            for (int i = 0; i < bones.Count; i++)
                if (bones[i].Id == id)
                    return bones[i];

            return null;
        }

        /// <summary>
        /// True if the id occurs in any list passed; with no lists it is false.
        /// </summary>
        protected bool CheckInclude(int idBone, params List<Bone>[] args)
        {
            for (int i = 0; i < args.Length; i++)
                for (int j = 0; j < args[i].Count; j++)
                    if (idBone == args[i][j].Id)
                        return true;

            return false;
        }

        #endregion
    }
}

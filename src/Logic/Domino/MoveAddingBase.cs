/*
 * Shared step for logics that give a market bone to the current player. The clicked bone's button
 * is disabled, DominoManager supplies the Bone, and global events hand it to the player and remove
 * it from the market.
 */
namespace Logic.Domino
{ 
    public class MoveAddingBase : GameLogicBase, ILogic, IUnityLogic
    {
        protected void PlayerBonePush(tk2dSimpleButton button)
        {
            // A null button, or one with no BoneUnity on its game object, does nothing.
            if (button != null)
                PlayerBonePush(button.gameObject.GetComponent<BoneUnity>());
        }

        protected void PlayerBonePush(BoneUnity boneUnity)
        {
            if (boneUnity != null)
            {
                boneUnity.SimpleButton.Enabled = false;
                ConsoleDomino.Bone bone = DominoManager.AddingBone();
                ParentAdvanced.DoGlobalEvent(this, "on_player_push", DominoManager.Players.Current.Id, bone, boneUnity);
                ParentAdvanced.DoGlobalEvent(this, "on_market_remove", boneUnity);
            }
        }
    }
}

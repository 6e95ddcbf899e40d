namespace Logic.Domino
{
    /// <summary>
    /// A logic of the game screen, where the menu button and Escape open the game menu.
    /// </summary>
    public class GameLogicBase : DominoUnityLogicAdvanced
    {
        /// <summary>
        /// Where the game menu goes back to: a logic name or the logic itself.
        /// </summary>
        protected object callback;

        protected void CheckContextMenu(object callback, object[] args)
        {
            if (args[1] as string == "menu" || args[1] as string == "escape")
            {
                this.ParentAdvanced.SetActiveLogic("game_menu", callback);
            }
        }
    }
}

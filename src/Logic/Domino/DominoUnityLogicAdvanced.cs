using ConsoleDomino;

namespace Logic.Domino
{
    /// <summary>
    /// Base of the domino logics: every method does nothing until a logic overrides it.
    /// </summary>
    public class DominoUnityLogicAdvanced : ILogic, IUnityLogic
    {
        public Controller ParentAdvanced { get; set; }

        /// <summary>
        /// The rules of the game being played, shared by all logics.
        /// </summary>
        protected Manager DominoManager
        {
            get { return this.ParentAdvanced.DominoManager; }
            set { this.ParentAdvanced.DominoManager = value; }
        }

        public virtual void OnEnter(params object[] args)
        {
        }

        public virtual void OnExit(params object[] args)
        {
        }

        public virtual void Button(params object[] args)
        {
        }

        public virtual void End(params object[] args)
        {
        }

        public virtual void Mod(params object[] args)
        {
        }
    }
}

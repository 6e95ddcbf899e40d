namespace Logic
{
    /// <summary>
    /// A state of the game. The controller enters and leaves it, and hands it the replies of the
    /// views: presses to Button, ends of actions ("end_...") to End, anything else to Mod.
    /// </summary>
    public interface ILogic
    {
        void OnEnter(params object[] args);

        void OnExit(params object[] args);

        void Button(params object[] args);

        void End(params object[] args);

        void Mod(params object[] args);
    }

    /// <summary>
    /// A logic that runs under the Unity controller.
    /// </summary>
    public interface IUnityLogic
    {
        Controller ParentAdvanced { get; set; }
    }
}

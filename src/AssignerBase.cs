using UnityEngine;

namespace RALVOTIX.Generics
{
    /// <summary>
    /// A component that joins the view beside it to the logic controller.
    /// </summary>
    public interface IAssigner
    {
    }

    /// <summary>
    /// Passes the controller's global events to HandleOnGlobalEvent, which drives the view beside
    /// it (the IGameComponent of the same object), and the view's results to HandleOnResult, which
    /// answers the active logic.
    /// </summary>
    public abstract class AssignerBase : MonoBehaviour, IAssigner
    {
        private Controller controller;

        private IGameComponent component;

        protected abstract void HandleOnGlobalEvent(object sender, LogicEventArgs args);

        protected virtual void HandleOnResult(object sender, LogicEventArgs args)
        {
        }

        /// <summary>
        /// Calls a method of the view that takes the arguments as one array (Show, Hide).
        /// </summary>
        protected void Do(string method, params object[] args)
        {
            this.component.GetType().GetMethod(method).Invoke(this.component, new object[] { args });
        }

        /// <summary>
        /// Calls a method of the view whose parameters are the arguments.
        /// </summary>
        protected void DoMethod(string method, params object[] args)
        {
            this.component.GetType().GetMethod(method).Invoke(this.component, args);
        }

        protected void SendActiveLogic(params object[] args)
        {
            this.controller.SendActiveLogic(args);
        }

        private void Awake()
        {
            this.controller = FindObjectOfType<Controller>();
            this.controller.OnGlobalEvent += this.HandleOnGlobalEvent;
            this.component = this.GetComponent<IGameComponent>();
            if (this.component != null)
            {
                this.component.OnResult += this.HandleOnResult;
            }
        }
    }
}

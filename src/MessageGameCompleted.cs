/*
 * End-of-game panel: Show writes args[0] as the text and then shows the panel. The close button
 * sends "on_message" with "close", the sender and the args.
 */
using System;

public class MessageGameCompleted : ComponentMovement, IGameComponent
{
    public UnityEngine.TextMesh mesh;

    public tk2dSimpleButton buttonClose;

    public override event DLogicEvent OnResult;

    void Awake()
    {
        this.Initialization();
        this.buttonClose.OnClickEnable += this.HandleOnClickEnableClose;
    }

    private void HandleOnClickEnableClose(object sender, EventArgs e)
    {
        this.OnResult(this, new LogicEventArgs("on_message", new object[] { "close", sender, e }));
    }

    public override void Show(params object[] args)
    {
        // The mesh is used without a null check, so it must be assigned.
        this.mesh.text = args[0].ToString();
        base.Show(args);
    }
}

/*
 * Movable message panel. Show writes args[0] as text before the base show. The close button is
 * reported as "on_message" with "close", the button and the event args.
 */
using System;

public class Message : ComponentMovement, IGameComponent
{
    public UnityEngine.TextMesh mesh;

    public tk2dSimpleButton buttonClose;

    public override event DLogicEvent OnResult;

    void Awake()
    {
        Initialization();
        buttonClose.OnClickEnable += HandleOnClickEnableClose;
    }

    void HandleOnClickEnableClose(object sender, EventArgs e)
    {
        OnResult(this, new LogicEventArgs("on_message", new object[]{ "close", sender, e}));
    }

    public override void Show(params object[] args)
    {
        // args[0] must not be null, since ToString is called on it.
        SetText(args[0].ToString());
        base.Show(args);
    }

    public void SetText(string message)
    {
        // With no mesh assigned, the text is dropped and the panel still shows.
        if (mesh != null)
            mesh.text = message;
    }
}

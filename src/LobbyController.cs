using System;

/// <summary>
/// A panel of buttons; each click is reported as on_button with the button's name in lower case.
/// </summary>
public class LobbyController : ComponentMovement, IGameComponent
{
    public tk2dSimpleButton[] buttons;

    public override event DLogicEvent OnResult;

    private void Awake()
    {
        this.Initialization();
        foreach (tk2dSimpleButton button in this.buttons)
        {
            button.OnClickEnable += this.HandleOnClickEnable;
        }
    }

    private void HandleOnClickEnable(object sender, EventArgs e)
    {
        this.OnResult(this, new LogicEventArgs("on_button", (sender as tk2dSimpleButton).name.ToLower()));
    }
}

/// <summary>
/// A panel of buttons with a text: the rules, and the question whether to close a double.
/// </summary>
public class RulesController : LobbyController
{
    public UnityEngine.TextMesh mesh;

    public override void Show(params object[] args)
    {
        this.mesh.text = args[0] as string;
        base.Show(args);
    }
}

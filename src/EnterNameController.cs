using UnityEngine;

/// <summary>
/// The player's name on the scoreboard screen: the saved name, or the text given when none is
/// saved. While it is edited, typed text goes into it; ok reports it.
/// </summary>
public class EnterNameController : ComponentMovement, IGameComponent
{
    public TextMesh mesh;

    public tk2dSimpleButton buttonOk;

    private bool isEdit;

    public override event DLogicEvent OnResult;

    public override void Show(params object[] args)
    {
        this.isEdit = false;
        string name = SaveData.Get("my_name", string.Empty);
        this.mesh.text = name.Length > 0 ? name : args[0] as string;
        base.Show(args);
    }

    public void Edit()
    {
        this.isEdit = true;
        this.mesh.text = string.Empty;
    }

    private void Awake()
    {
        this.Initialization();
        this.buttonOk.OnClickEnable += (sender, e) => this.OnResult(this, new LogicEventArgs("on_button", "ok", this.mesh.text));
    }

    /// <summary>
    /// A backspace takes the last letter off; line ends are left out.
    /// </summary>
    private void Update()
    {
        if (this.isEdit)
        {
            foreach (char letter in Input.inputString)
            {
                if (letter == '\b')
                {
                    this.mesh.text = this.mesh.text.Substring(0, System.Math.Max(0, this.mesh.text.Length - 1));
                }
                else if (letter != '\n' && letter != '\r')
                {
                    this.mesh.text += letter;
                }
            }
        }
    }
}

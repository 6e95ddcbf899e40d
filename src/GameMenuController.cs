using UnityEngine;

/// <summary>
/// Logic controller for view menu
/// </summary>
public class GameMenuController : ComponentMovement, IGameComponent
{
    /// <summary>
    /// Mesh music stste
    /// </summary>
    public TextMesh meshMusicState;

    /// <summary>
    /// Back mesh music state
    /// </summary>
    public TextMesh meshMusicStateBack;

    /// <summary>
    /// Simple buttons
    /// </summary>
    public tk2dSimpleButton[] buttons;

    /// <summary>
    /// An event to handle the input data.
    /// </summary>
    public override event DLogicEvent OnResult;

    /// <summary>
    /// Switching text for board about music
    /// </summary>
    /// <param name="musicState">State of music</param>
    public void SwitchMusic(bool musicState)
    {
        // Both text meshes always show the same label.
        this.meshMusicState.text = this.meshMusicStateBack.text = musicState ? GameTextManager.textMusicOn : GameTextManager.textMusicOff;
    }

    /// <summary>
    /// On show component
    /// </summary>
    /// <param name="args">Input future</param>
    public override void Show(params object[] args)
    {
        base.Show(args);
        this.SwitchMusic(MainSettings.Music);
    }

    /// <summary>
    /// On awake component
    /// </summary>
    private void Awake()
    {
        // Each menu button reports its own lower-case object name as the command.
        this.Initialization();
        foreach (var button in this.buttons)
        {
            button.OnClickEnable += this.OnClickButtons;
        }
    }

    /// <summary>
    /// Update component
    /// </summary>
    private void Update()
    {
    }

    /// <summary>
    /// On reaction to the button click
    /// </summary>
    /// <param name="sender">Buttons</param>
    /// <param name="e">Event args</param>
    private void OnClickButtons(object sender, System.EventArgs e)
    {
        this.OnResult(this, new LogicEventArgs("on_button", (sender as tk2dSimpleButton).name.ToLower()));
    }
}

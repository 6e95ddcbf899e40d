using System.Collections.Generic;
using ConsoleDomino;
using Logic;
using Logic.Domino;
using UnityEngine;

/// <summary>
/// The game's start and its logic controller. It holds the logic states by name and the active
/// one, raises the global events that the assigners pass to their views, and hands the views'
/// replies to the active logic. Unity starts it with the scene; it opens the lobby.
/// </summary>
public class Controller : MonoBehaviour
{
    /// <summary>
    /// The variant being played, with '_' for '-' (classic, sea_goat...).
    /// </summary>
    public static string NameGame;

    private Dictionary<string, ILogic> logics;

    private ILogic activeLogic;

    public event DLogicEvent OnGlobalEvent;

    /// <summary>
    /// The rules of the game being played, shared by all logics.
    /// </summary>
    public Manager DominoManager { get; set; }

    /// <summary>
    /// The name the active logic is registered under.
    /// </summary>
    public string ActiveLogicName
    {
        get
        {
            foreach (KeyValuePair<string, ILogic> logic in this.logics)
            {
                if (logic.Value == this.activeLogic)
                {
                    return logic.Key;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Leaves the active logic and enters the one given, with the arguments.
    /// </summary>
    public void SetActiveLogic(string name, params object[] args)
    {
        this.SetActiveLogic(this.logics[name], args);
    }

    public void SetActiveLogic(ILogic logic, params object[] args)
    {
        if (this.activeLogic != null)
        {
            this.activeLogic.OnExit();
        }

        this.activeLogic = logic;
        logic.OnEnter(args);
    }

    public void DoGlobalEvent(object sender, string eventName, params object[] args)
    {
        this.DoGlobalEvent(sender, new LogicEventArgs(eventName, args));
    }

    public void DoGlobalEvent(object sender, LogicEventArgs args)
    {
        if (this.OnGlobalEvent != null)
        {
            this.OnGlobalEvent(sender, args);
        }
    }

    /// <summary>
    /// A reply for the active logic: "button..." goes to Button, "end_..." to End, anything else
    /// (a curtain's tag) to Mod; the whole array is passed.
    /// </summary>
    public void SendActiveLogic(params object[] args)
    {
        var name = (string)args[0];
        if (name.StartsWith("button"))
        {
            this.activeLogic.Button(args);
        }
        else if (name.StartsWith("end_"))
        {
            this.activeLogic.End(args);
        }
        else
        {
            this.activeLogic.Mod(args);
        }
    }

    private void Awake()
    {
        MainSettings.Music = SaveData.Get("music", 1) > 0;
        this.logics = new Dictionary<string, ILogic>
        {
            { "lobby", new Lobby() },
            { "rules", new Rules() },
            { "scoreboard", new Scoreboard() },
            { "edit_name", new EditName() },
            { "game_select", new GameSelect() },
            { "game_init", new GameInit() },
            { "game_start", new GameStart() },
            { "check_retake", new CheckRetake() },
            { "move_first", new MoveFirst() },
            { "check_end", new CheckEnd() },
            { "move_wait_add", new MoveWaitAdding() },
            { "move_wait", new MoveWait() },
            { "move_auto_add", new MoveAvtoAdding() },
            { "move_auto", new MoveAvto() },
            { "show_result", new ShowResult() },
            { "statistic", new Logic.Domino.Statistic() },
            { "game_end", new GameEnd() },
            { "game_menu", new GameMenu() },
        };
        foreach (IUnityLogic logic in this.logics.Values)
        {
            logic.ParentAdvanced = this;
        }
    }

    private void Start()
    {
        this.DoGlobalEvent(this, "on_admob_load");
        this.SetActiveLogic("lobby");
    }

    /// <summary>
    /// The Escape key (a phone's back button) is a press for the active logic.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.SendActiveLogic("button", "escape");
        }
    }
}

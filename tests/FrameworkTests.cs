/*
 * Tests of the Unity-side framework, driven through the Play, Program and Host helpers.
 * Program.Act sends a "view button" click, Host runs frames, and Play reports which views are
 * shown. The tests cover lobby and rules navigation, the Controller's switching of active logics,
 * its dispatch of events to logic handlers, global events that set view properties or finish
 * curtain fades, and a tk2d coin whose animator follows camera visibility. Recorder appends one
 * line per handler call to a shared list, so the order of calls can be checked.
 */
using System.Collections.Generic;
using Logic.Domino;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    [Fact]
    public void LobbyOpensTheGeneralRulesAndCloseReturnsToIt()
    {
        Controller controller = Play.Start();
        Assert.Equal("lobby", controller.ActiveLogicName);
        Assert.True(Play.Shown("lobby"));
        // The camera's corners are anchored, and the menu button keeps to the top edge.
        var corners = Object.FindObjectOfType<GameInitialization>();
        // The camera corners sit at (-4.5, -3) and (4.5, 3).
        Assert.Equal(new[] { -4.5f, -3f, 4.5f, 3f }, new[] { corners.PositionLeftDown.position.x, corners.PositionLeftDown.position.y, corners.PositionRightTop.position.x, corners.PositionRightTop.position.y });
        // The menu button's y equals the top corner's y of 3.
        Assert.Equal(3f, Play.View<ScreenPlayer>("game").buttonMenu.transform.position.y);
        Assert.False(Play.Shown("rules"));

        Program.Act("lobby rules");
        Assert.Equal("rules", controller.ActiveLogicName);
        Assert.True(Play.Shown("rules"));
        Assert.Equal(GameTextManager.textRules, Play.View<RulesController>("rules").mesh.text);

        Program.Act("rules close");
        Assert.Equal("lobby", controller.ActiveLogicName);
        Assert.False(Play.Shown("rules"));
        // After the rules close, the fore curtain is back to fully transparent.
        Assert.Equal(0f, Play.View<CurtainController>("curtain").fore.color.a);
    }

    [Fact]
    public void ControllerSwitchesLogicsAndDispatchesReplies()
    {
        Controller controller = Play.Start();
        var calls = new List<string>();
        // Every global event name is logged alongside Recorder's handler calls, so both kinds of
        // call appear in one ordered list.
        controller.OnGlobalEvent += (sender, e) => calls.Add(e.EventName);
        var recorder = new Recorder(calls) { ParentAdvanced = controller };

        controller.SetActiveLogic(recorder, "from");
        controller.SendActiveLogic("button", "close");
        controller.SendActiveLogic("button_menu", "exit");
        controller.SendActiveLogic("end_market_pull", null);
        // Each name is routed by its form: "button" and "button_menu" go to Button,
        // "end_market_pull" to End, and "curtain_back" to Mod.
        controller.SendActiveLogic("curtain_back");
        Host.PressKey(KeyCode.Escape);
        // The key press only reaches the logic once a frame runs, and it arrives as Button with
        // "button" and "escape".
        Host.Frame();
        controller.SetActiveLogic("lobby");
        // Only the first eight entries are compared, so anything logged later is not checked.
        Assert.Equal(
            new[] { "OnEnter from", "Button button close", "Button button_menu exit", "End end_market_pull", "Mod curtain_back", "Button button escape", "OnExit", "on_lobby_show" },
            calls.GetRange(0, 8));
    }

    [Fact]
    public void AssignersDriveTheirViewsAndAFadesTagReachesMod()
    {
        Controller controller = Play.Start();
        var calls = new List<string>();
        controller.SetActiveLogic(new Recorder(calls) { ParentAdvanced = controller });
        // The OnEnter line logged by SetActiveLogic is dropped, so only the calls below are
        // checked.
        calls.Clear();

        // Do hands the view the arguments as one array, DoMethod as its parameters.
        controller.DoGlobalEvent(controller, "on_rules_show", "text");
        Assert.Equal("text", Play.View<RulesController>("rules").mesh.text);
        // The first value is the alpha read back; the second takes no part in the check.
        controller.DoGlobalEvent(controller, "on_curtain_back_set", 0.5f, 0f);
        Assert.Equal(0.5f, Play.View<CurtainController>("curtain").back.color.a);

        controller.DoGlobalEvent(controller, "on_curtain_fore_set", 1f, 0.5f);
        controller.DoGlobalEvent(controller, "on_curtain_fore_set", 0f, 1f, "curtain_exit");
        Host.RunUntilIdle(0.5f);
        // Half a second is not enough for the second fade to deliver its tag.
        Assert.Empty(calls);
        Host.RunUntilIdle(60);
        // Once the fade completes, its tag reaches the active logic's Mod and the fore curtain
        // rests at alpha 0.
        Assert.Equal(new[] { "Mod curtain_exit" }, calls);
        Assert.Equal(0f, Play.View<CurtainController>("curtain").fore.color.a);
    }

    [Fact]
    public void ACoinIsAnimatedOnlyWhileACameraSeesIt()
    {
        // Reset starts from an empty scene, so nothing from earlier tests can make the coin
        // visible.
        Host.Reset();
        tk2dTileMapDemoCoin coin = null;
        tk2dTileMapDemoCoin lone = null;
        Host.Load(() =>
        {
            coin = new GameObject("coin", typeof(tk2dTileMapDemoCoin), typeof(tk2dSpriteAnimator)).GetComponent<tk2dTileMapDemoCoin>();
            coin.animator = coin.GetComponent<tk2dSpriteAnimator>();
            lone = new GameObject("lone", typeof(tk2dTileMapDemoCoin)).GetComponent<tk2dTileMapDemoCoin>();
        });
        Assert.False(coin.animator.enabled);
        // A coin without an animator ends up with its own component disabled.
        Assert.False(lone.enabled);
        Host.SetVisible(coin.gameObject, true);
        Assert.True(coin.animator.enabled);
        Host.SetVisible(coin.gameObject, false);
        Assert.False(coin.animator.enabled);
    }

    private class Recorder : DominoUnityLogicAdvanced
    {
        private readonly List<string> calls;

        public Recorder(List<string> calls)
        {
            this.calls = calls;
        }

        /// <summary>
        /// Trim removes the trailing space when OnEnter gets no arguments, giving "OnEnter" alone.
        /// </summary>
        public override void OnEnter(params object[] args) => this.calls.Add(("OnEnter " + string.Join(" ", args)).Trim());

        public override void OnExit(params object[] args) => this.calls.Add("OnExit");

        public override void Button(params object[] args) => this.calls.Add("Button " + string.Join(" ", args));

        /// <summary>
        /// Only the first argument is logged, which is the event name for the "end_" events sent
        /// here.
        /// </summary>
        public override void End(params object[] args) => this.calls.Add("End " + args[0]);

        public override void Mod(params object[] args) => this.calls.Add("Mod " + string.Join(" ", args));
    }
}

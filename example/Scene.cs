using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: the scene's objects, built in code as a scene file would hold
/// them, with the project's own components and their public fields set. Every view is an object
/// at the top of the scene, named as the example's commands name it.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Empties the stand-in's scene and loads this one; returns its logic controller. The
    /// listener given hears each global event before the views do.
    /// </summary>
    public static Controller Load(DLogicEvent listener)
    {
        Host.Reset();
        Controller controller = null;
        // The controller is assigned inside the builder callback, so it stays null unless
        // Host.Load runs the builder before returning.
        Host.Load(() => controller = Build(listener));
        return controller;
    }

    private static Controller Build(DLogicEvent listener)
    {
        // An orthographic size of 3 makes the camera's view 6 world units tall.
        Make("Main Camera", null, typeof(Camera), typeof(GameInitialization)).GetComponent<Camera>().orthographicSize = 3;
        var controller = Make("controller", null, typeof(Controller)).GetComponent<Controller>();
        // The listener subscribes before any assigner, and a multicast event calls its handlers in
        // the order they were added, so it hears each event first.
        controller.OnGlobalEvent += listener;

        var curtain = View<CurtainController>("curtain", typeof(CurtainAssigner));
        curtain.back = Make("back", curtain.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        // The back curtain starts fully transparent, and the fore curtain below starts opaque
        // black over the whole screen.
        curtain.back.color = new Color(0, 0, 0, 0);
        curtain.fore = Make("fore", curtain.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        curtain.fore.color = new Color(0, 0, 0, 1);

        var lobby = Panel<LobbyController>("lobby", typeof(LobbyControllerAssigner));
        // These button names are also the names of top-level views ("rules", "scoreboard"), which
        // is why the example's lookup prefers a top-level object with the name asked for.
        lobby.buttons = Buttons(lobby.transform, "play", "rules", "scoreboard");

        var rules = Panel<RulesController>("rules", typeof(RulesAssigner));
        rules.mesh = Text(rules.transform, "text");
        rules.buttons = Buttons(rules.transform, "arrow_left", "arrow_right", "close");

        BuildSelect();
        BuildTable();

        MessageBox("retake", typeof(SmallMessageAssigner));
        var pass = MessageBox("pass", typeof(SmallMessageAssigner)).GetComponent<SmallMessageAssigner>();
        pass.eventShow = "on_message_pass_show";
        pass.eventHide = "on_message_pass_hide";
        MessageBox("message", typeof(MessageAssigner));
        // The question panel uses RulesController's mesh and buttons fields, here holding ok and
        // cancel instead of the arrows.
        var question = Panel<RulesController>("question", typeof(MessageCloseAssigner));
        question.mesh = Text(question.transform, "text");
        question.buttons = Buttons(question.transform, "ok", "cancel");
        var end = Panel<MessageGameCompleted>("end", typeof(MessageGameCompletedAssigner));
        end.mesh = Text(end.transform, "text");
        end.buttonClose = Buttons(end.transform, "close")[0];

        BuildStatistic();

        var menu = Panel<GameMenuController>("menu", typeof(GameMenuAssigner));
        menu.buttons = Buttons(menu.transform, "close", "exit", "music", "restart");
        // Index 2 is the "music" button from the list above, so both state texts are children of
        // that button.
        menu.meshMusicState = Text(menu.buttons[2].transform, "state");
        menu.meshMusicStateBack = Text(menu.buttons[2].transform, "state back");
        View<AdMobController>("ads", typeof(AdMobAssigner));
        BuildScoreboard();
        return controller;
    }

    /// <summary>
    /// The scoreboard, the player's name, and the score server's client; the setting
    /// DOMINO_SCORE_SERVER gives another address of the server.
    /// </summary>
    private static void BuildScoreboard()
    {
        var scoreboard = Panel<ScoreboardController>("scoreboard", typeof(ScoreboardAssigner));
        scoreboard.buttons = Buttons(scoreboard.transform, "close");
        scoreboard.scoreboardStatistic = Make("scores", scoreboard.transform, typeof(ScoreboardStatistic)).GetComponent<ScoreboardStatistic>();
        // This order is also the order of the game buttons in BuildSelect.
        string[] games = { "classic", "cross", "goat", "donkey", "chchv", "sea-goat", "muggins" };
        scoreboard.scoreboardStatistic.games = games.Select(g => Text(scoreboard.scoreboardStatistic.transform, g)).ToArray();
        scoreboard.scoreboardStatistic.scores = games.Select(g => Text(scoreboard.scoreboardStatistic.transform, g)).ToArray();
        for (int i = 0; i < games.Length; i++)
        {
            // Every label except "chchv" is upper-cased, so "sea-goat" shows as "SEA-GOAT".
            scoreboard.scoreboardStatistic.games[i].text = games[i] == "chchv" ? "ChChV" : games[i].ToUpper();
            // Rows step down 0.4 from y 1.5, so the seventh (i = 6) sits at y 0.9 below 0, that is
            // -0.9; names go at x -1 and scores at x 1.
            scoreboard.scoreboardStatistic.games[i].transform.localPosition = new Vector3(-1, 1.5f - (0.4f * i), 0);
            scoreboard.scoreboardStatistic.scores[i].transform.localPosition = new Vector3(1, 1.5f - (0.4f * i), 0);
        }

        scoreboard.scoreboardTop = Make("top", scoreboard.transform, typeof(ScoreboardTop)).GetComponent<ScoreboardTop>();
        scoreboard.scoreboardTop.positionUp = Place("up", scoreboard.scoreboardTop.transform, 0, 1.5f);
        scoreboard.scoreboardTop.positionDown = Place("down", scoreboard.scoreboardTop.transform, 0, -1.5f);
        scoreboard.scoreboardTop.meshHeader = new[] { "rank", "username", "score" }.Select(h => Text(scoreboard.scoreboardTop.transform, h)).ToArray();

        var name = Panel<EnterNameController>("name", typeof(EnterNameAssigner));
        name.mesh = Text(name.transform, "text");
        name.buttonOk = Buttons(name.transform, "ok")[0];
        var rpc = View<RpcController>("rpc", typeof(RpcAssigner));
        // Without the variable set, the component keeps the serverUrl it already had.
        rpc.serverUrl = Environment.GetEnvironmentVariable("DOMINO_SCORE_SERVER") ?? rpc.serverUrl;
    }

    private static void BuildSelect()
    {
        var select = Panel<SelectGameController>("select", typeof(SelectGameAssigner));
        // The player-count buttons are named by the count they stand for.
        select.countPlayer = Buttons(select.transform, "2", "3", "4");
        select.buttons = Buttons(select.transform, "arrow_left", "arrow_right", "rules", "play", "close");
        select.selector = Make("selector", select.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        select.gameScroll = Make("scroll", select.transform, typeof(SelectGameScroll)).GetComponent<SelectGameScroll>();
        Transform scroll = select.gameScroll.transform;
        // The three places lie 6 units apart on one row at y 0.5: hidden left, shown in the
        // middle, hidden right.
        select.gameScroll.positionHideLeft = Place("hide left", scroll, -6, 0.5f);
        select.gameScroll.positionShow = Place("show", scroll, 0, 0.5f);
        select.gameScroll.positionHideRight = Place("hide right", scroll, 6, 0.5f);
        string[][] groups = { new[] { "classic", "cross", "goat" }, new[] { "donkey", "chchv" }, new[] { "sea-goat", "muggins" } };
        select.gameScroll.gameGroup = groups.Select(g => Make("group", scroll, typeof(SmoothMovement)).GetComponent<SmoothMovement>()).ToArray();
        // SelectMany's index is the group's index, so each group's buttons are made under its own
        // SmoothMovement object, and the flattened array runs classic, cross, goat, donkey, chchv,
        // sea-goat, muggins.
        select.buttonsGame = groups.SelectMany((names, i) => Buttons(select.gameScroll.gameGroup[i].transform, names)).ToArray();
    }

    /// <summary>
    /// The table: the field, the market, the hands with the menu button, and a tile to copy.
    /// </summary>
    private static void BuildTable()
    {
        var bone = Make("bone", null, typeof(BoneUnity), typeof(tk2dSprite), typeof(tk2dSimpleButton), typeof(SmoothMovement)).GetComponent<BoneUnity>();
        // The prototype tile waits at (100, 100), far from every other place set in this scene.
        bone.transform.localPosition = new Vector3(100, 100, 0);

        var field = View<FieldController>("field", typeof(FieldControllerAssigner));
        field.bonePrototype = bone;
        field.parentBoneCollection = Make("bones", field.transform).transform;
        // Together these two corners bound a rectangle 6.5 units wide (from -3.5 to 3) and 3.8
        // tall (from -1.6 to 2.2).
        field.restrictionDownLeft = Place("down left", field.transform, -3.5f, -1.6f);
        field.restrictionUpRight = Place("up right", field.transform, 3, 2.2f);
        field.soundsFallBone = new[] { Make("fall 1", field.transform, typeof(AudioSource)), Make("fall 2", field.transform, typeof(AudioSource)) };

        var market = View<MarketController>("market", typeof(MarketAssigner));
        market.transform.localPosition = new Vector3(3.8f, 0, 0);
        market.bonePrototype = bone;
        // Market tiles are parented to the market object itself, not to a separate collection
        // object as on the field.
        market.parentBoneCollection = market.transform;
        market.diffusionRadius = 0.6f;

        var game = View<ScreenPlayer>("game", typeof(ScreenPlayerAssigner), typeof(PlayerAssigner));
        // The four seats are ordered hand, left, top, right; the hand and top sit at x -2, the
        // side seats 4.2 out from the centre.
        game.places = new[] { Place("hand", game.transform, -2, -2.6f), Place("left", game.transform, -4.2f, -1.5f), Place("top", game.transform, -2, 2.6f), Place("right", game.transform, 4.2f, -1.5f) };
        // Only the side seats are turned, by 90 degrees about z.
        game.places[1].localRotation = game.places[3].localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
        game.buttonMenu = Buttons(game.transform, "menu")[0];
        game.buttonMenu.transform.localPosition = new Vector3(4, 0, 0);
        game.buttonMenu.gameObject.AddComponent<TransformAnchor>().anchor = TransformAnchor.SideAnchor.Top;
    }

    private static void BuildStatistic()
    {
        var statistic = Panel<StatisticController>("statistic", typeof(StatisticAssigner));
        statistic.positionTop = Place("top", statistic.transform, 0, 1.5f);
        statistic.positionDown = Place("down", statistic.transform, 0, -1.5f);
        statistic.buttonClose = Buttons(statistic.transform, "close")[0];
        statistic.prototypeFish = Make("fish", statistic.transform, typeof(tk2dSprite)).GetComponent<tk2dSprite>();
        statistic.soundMove = Make("sound", statistic.transform, typeof(AudioSource));
        statistic.selector = Make("selector", statistic.transform).transform;
        statistic.itemsParent = new Transform[4];
        statistic.namesPlayers = new TextMesh[4];
        statistic.totalCount = new TextMesh[4];
        for (int i = 0; i < 4; i++)
        {
            // The four columns stand 2 units apart, at x -3, -1, 1 and 3.
            statistic.itemsParent[i] = Place("column " + i, statistic.transform, -3 + (2 * i), 0);
            statistic.namesPlayers[i] = Text(statistic.itemsParent[i], "name");
            // Each column's name sits at y 1.9 and its total at y -1.9.
            statistic.namesPlayers[i].transform.localPosition = new Vector3(0, 1.9f, 0);
            statistic.totalCount[i] = Text(statistic.itemsParent[i], "total");
            statistic.totalCount[i].transform.localPosition = new Vector3(0, -1.9f, 0);
        }
    }

    private static GameObject Make(string name, Transform parent, params Type[] components)
    {
        // The constructor adds the given components; the parent is set only afterwards, and a null
        // parent leaves the object at the top of the scene.
        var gameObject = new GameObject(name, components);
        gameObject.transform.parent = parent;
        return gameObject;
    }

    private static Transform Place(string name, Transform parent, float x, float y)
    {
        // A place is an empty object; only its local position is used.
        Transform place = Make(name, parent).transform;
        place.localPosition = new Vector3(x, y, 0);
        return place;
    }

    private static T View<T>(string name, params Type[] assigners) where T : Component
    {
        // The view's own component comes first in the list, ahead of the assigners, so an assigner
        // looking for the IGameComponent beside it can find it.
        return Make(name, null, new[] { typeof(T) }.Concat(assigners).ToArray()).GetComponent<T>();
    }

    /// <summary>
    /// A view that is shown in the middle of the screen and hidden above it.
    /// </summary>
    private static T Panel<T>(string name, params Type[] assigners) where T : SimpleMovement
    {
        var panel = View<T>(name, assigners);
        // The positions are made under the panel's parent, which is null for views, so they are
        // top-level objects like the panel itself.
        panel.positionShow = Place("position show", panel.transform.parent, 0, 0);
        // At y 20 the hidden panel stands far above the 6-unit-tall view of the camera.
        panel.positionHide = Place("position hide", panel.transform.parent, 0, 20);
        return panel;
    }

    private static Message MessageBox(string name, Type assigner)
    {
        var box = Panel<Message>(name, assigner);
        box.mesh = Text(box.transform, "text");
        box.buttonClose = Buttons(box.transform, "close")[0];
        return box;
    }

    private static tk2dSimpleButton[] Buttons(Transform parent, params string[] names)
    {
        return names.Select((name, i) =>
        {
            var button = Make(name, parent, typeof(tk2dSimpleButton)).GetComponent<tk2dSimpleButton>();
            // Buttons are laid out in a row at y -0.8, starting at x -1 and stepping 0.5, so the
            // third button in a list sits at x 0.
            button.transform.localPosition = new Vector3(-1 + (0.5f * i), -0.8f, 0);
            return button;
        }).ToArray();
    }

    private static TextMesh Text(Transform parent, string name)
    {
        return Make(name, parent, typeof(TextMesh)).GetComponent<TextMesh>();
    }
}

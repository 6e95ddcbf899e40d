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
    /// Empties the stand-in's scene and loads this one; returns its logic controller.
    /// </summary>
    public static Controller Load()
    {
        Host.Reset();
        Controller controller = null;
        Host.Load(() => controller = Build());
        return controller;
    }

    private static Controller Build()
    {
        Make("Main Camera", null, typeof(Camera), typeof(GameInitialization));
        var controller = Make("controller", null, typeof(Controller)).GetComponent<Controller>();

        var curtain = View<CurtainController>("curtain", typeof(CurtainAssigner));
        curtain.back = Make("back", curtain.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        curtain.back.color = new Color(0, 0, 0, 0);
        curtain.fore = Make("fore", curtain.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        curtain.fore.color = new Color(0, 0, 0, 1);

        var lobby = Panel<LobbyController>("lobby", typeof(LobbyControllerAssigner));
        lobby.buttons = Buttons(lobby.transform, "play", "rules", "scoreboard");

        var rules = Panel<RulesController>("rules", typeof(RulesAssigner));
        rules.mesh = Text(rules.transform, "text");
        rules.buttons = Buttons(rules.transform, "arrow_left", "arrow_right", "close");
        rules.buttons[2].gameObject.AddComponent<TransformAnchor>().anchor = TransformAnchor.SideAnchor.Top;

        return controller;
    }

    private static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var gameObject = new GameObject(name, components);
        gameObject.transform.parent = parent;
        return gameObject;
    }

    private static Transform Place(string name, Transform parent, float x, float y)
    {
        Transform place = Make(name, parent).transform;
        place.localPosition = new Vector3(x, y, 0);
        return place;
    }

    private static T View<T>(string name, params Type[] assigners) where T : Component
    {
        return Make(name, null, new[] { typeof(T) }.Concat(assigners).ToArray()).GetComponent<T>();
    }

    /// <summary>
    /// A view that is shown in the middle of the screen and hidden above it.
    /// </summary>
    private static T Panel<T>(string name, params Type[] assigners) where T : SimpleMovement
    {
        var panel = View<T>(name, assigners);
        panel.positionShow = Place("position show", panel.transform.parent, 0, 0);
        panel.positionHide = Place("position hide", panel.transform.parent, 0, 20);
        return panel;
    }

    private static tk2dSimpleButton[] Buttons(Transform parent, params string[] names)
    {
        return names.Select((name, i) =>
        {
            var button = Make(name, parent, typeof(tk2dSimpleButton)).GetComponent<tk2dSimpleButton>();
            button.transform.localPosition = new Vector3(-1 + (0.5f * i), -0.8f, 0);
            return button;
        }).ToArray();
    }

    private static TextMesh Text(Transform parent, string name)
    {
        return Make(name, parent, typeof(TextMesh)).GetComponent<TextMesh>();
    }
}

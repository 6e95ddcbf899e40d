/*
 * Scoreboard panel. Every button click becomes an "on_button" result carrying the lowercased
 * button name. Show with "statistic" in args[0] passes args[1] to the statistic view, and
 * SetScoreTop shows the top table and fills it from JSON.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class ScoreboardController : SimpleMovement, IGameComponent
{
	public tk2dSimpleButton[] buttons;

	public ScoreboardStatistic scoreboardStatistic;

	public ScoreboardTop scoreboardTop;

    public override event DLogicEvent OnResult;

    void Awake()
    {
        Initialization();
        foreach (tk2dSimpleButton button in buttons)
            button.OnClickEnable += HandleOnClickEnable;
    }

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

    public override void Show(params object[] args)
    {
        // The base show runs first, before any content is set.
        base.Show(args);

        switch (args[0] as string)
        {
            case "statistic":
                SetStatistic(args[1]);
                break;
        }
    }

    void SetStatistic(object data)
    {
        // args[1] must be a Dictionary<string, string>; any other type reaches Set as null through
        // the as cast.
        scoreboardStatistic.Set(data as Dictionary<string, string>);
    }

    void SetScoreTop(JsonData jsonData)
    {
        scoreboardTop.Show();
        scoreboardTop.Set(jsonData);
    }

    void HandleOnClickEnable(object sender, EventArgs e)
    {
        tk2dSimpleButton button = sender as tk2dSimpleButton;
        // The clicked button, not this controller, is passed as the event source.
        OnResult(sender, new LogicEventArgs("on_button", new object[]{ button.name.ToLower()}));
    }
}

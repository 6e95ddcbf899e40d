/// <summary>
/// The scoreboard: its presses go to the logic as RulesAssigner sends them.
/// </summary>
public class ScoreboardAssigner : RulesAssigner
{
	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		// All the event's values go to the view: "statistic" and the scores, or a reply's data.
		case "on_scoreboard_show":
			Do("Show", args.Args);
			break;
		case "on_scoreboard_hide":
			Do("Hide");
			break;
		}
	}
}

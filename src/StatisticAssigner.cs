/// <summary>
/// The score table: its close goes to the logic as RulesAssigner sends presses.
/// </summary>
public class StatisticAssigner : RulesAssigner
{
	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_statistic_show":
			Do("Show");
			break;
		case "on_statistic_hide":
			Do("Hide");
			break;
		case "on_statistic_init":
			DoMethod("InitPlayer", args[0], args[1]);
			break;
		// The players' statistics come as one array, the round's row.
		case "on_statistic_add":
			DoMethod("AddItem", args[0]);
			break;
		case "on_statistic_reset":
			DoMethod("Reset");
			break;
		}
	}
}

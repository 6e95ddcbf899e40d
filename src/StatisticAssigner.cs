using RALVOTIX.Generics;

public class StatisticAssigner : AssignerBase, IAssigner
{
	#region IAssigner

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

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		if(args.EventName == "on_button")
		{
			SendActiveLogic("button", args[0]);
		}
	}

	#endregion
}

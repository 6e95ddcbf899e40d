using RALVOTIX.Generics;

public class EnterNameAssigner : AssignerBase, IAssigner
{
	#region IAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_enter_name_show":
			Do("Show", args[0]);
			break;
		case "on_enter_name_edit":
			DoMethod("Edit");
			break;
		// The name belongs to the scoreboard screen and hides with it.
		case "on_scoreboard_hide":
			Do("Hide");
			break;
		}
	}

	/// <summary>
	/// The press comes with the name as typed.
	/// </summary>
	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		if(args.EventName == "on_button")
		{
			SendActiveLogic("button", args[0], args[1]);
		}
	}

	#endregion
}

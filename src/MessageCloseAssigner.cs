/// <summary>
/// The question whether to close a double: a RulesController with the buttons ok and cancel,
/// whose presses go to the logic as RulesAssigner sends them.
/// </summary>
public class MessageCloseAssigner : RulesAssigner
{
	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_message_close_show":
			Do("Show", args[0]);
			break;
		case "on_message_close_hide":
			Do("Hide");
			break;
		}
	}
}

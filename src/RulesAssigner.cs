/*
 * Shows the rules with the given argument or hides them, and forwards on_button results to logic
 * as "button" messages.
 */
using RALVOTIX.Generics;
using ConsoleDomino;

public class RulesAssigner : AssignerBase, IAssigner
{

	#region IAssigner
	
	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_rules_show":
			Do("Show", args[0]);
			break;
		case "on_rules_hide":
			Do("Hide");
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

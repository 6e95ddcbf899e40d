/*
 * Follows the same pattern as MessageAssigner but listens for on_message_2_show and
 * on_message_2_hide. Its result is still sent as end_message, so logic sees both dialogs alike.
 */
using UnityEngine;
using RALVOTIX.Generics;
using ConsoleDomino;

public class MessageGameCompletedAssigner : AssignerBase, IAssigner
{
	#region IAssigner implementation

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_message_2_show":
			Do("Show", args[0]);
			break;
		case "on_message_2_hide":
			Do("Hide");
			break;
		}
	}

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_message":
			SendActiveLogic("end_message", args[0]);
			break;
		}
	}

	#endregion

}

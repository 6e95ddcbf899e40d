/*
 * Shows a message with the given argument or hides it on global events, and reports the on_message
 * result to logic as end_message.
 */
using UnityEngine;
using RALVOTIX.Generics;
using ConsoleDomino;

public class MessageAssigner : AssignerBase, IAssigner
{

	#region Events

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_message_show":
			Do("Show", args[0]);
			break;
		case "on_message_hide":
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

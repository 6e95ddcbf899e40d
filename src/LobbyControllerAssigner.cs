/*
 * Shows or hides the lobby on global events, and forwards each on_button result to logic as a
 * "button" message with its first argument.
 */
using RALVOTIX.Generics;
using ConsoleDomino;

public class LobbyControllerAssigner : AssignerBase, IAssigner
{
	#region Events ON

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_lobby_show":
			Do("Show");
			break;
		case "on_lobby_hide":
			Do("Hide");
			break;
		}
	}

	#endregion
	#region Action

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		if(args.EventName == "on_button")
		{
			SendActiveLogic("button", args[0]);
		}
	}

	#endregion
}

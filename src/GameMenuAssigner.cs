/*
 * Shows or hides the in-game menu and switches music from global events, and forwards button
 * presses as "button_menu" messages carrying the first argument.
 */
using RALVOTIX.Generics;
using ConsoleDomino;

public class GameMenuAssigner : AssignerBase, IAssigner
{ 
	#region implemented abstract members of EventAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_game_menu_show":
			Do("Show");
			break;
		case "on_game_menu_hide":
			Do("Hide");
			break;
		case "on_game_menu_music":
			DoMethod("SwitchMusic", args[0]);
			break;
		}
	}

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		if(args.EventName == "on_button")
		{
			SendActiveLogic("button_menu", args[0]);
		}
	}

	#endregion
}

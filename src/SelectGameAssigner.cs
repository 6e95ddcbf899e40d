/*
 * Controls the game-selection screen. Global events show or hide it, set the player count and
 * disabled counts, move left or right, and pick a game, and button presses go back to logic.
 */
using UnityEngine;
using RALVOTIX.Generics;
using ConsoleDomino;

public class SelectGameAssigner : AssignerBase, IAssigner
{

	#region IAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_select_show":
			Do("Show");
			break;
		case "on_select_hide":
			Do("Hide");
			break;
		case "on_select_players":
			DoMethod("SetCountPlayers", args[0]);
			break;
		case "on_select_count_player":
			DoMethod("SetCountDisable", args[0]);
			break;
		case "on_select_left":
			DoMethod("MoveLeft");
			break;
		case "on_select_right":
			DoMethod("MoveRight");
			break;
		case "on_select_game":
			DoMethod("SetGame", args[0]);
			break;
		}
	}

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		if(args.EventName == "on_button")
		{
			// The second argument is optional; when it is absent, null is sent in its place so
			// logic always receives two values.
			SendActiveLogic("button", args[0], args.Args.Length > 1 ? args[1] : null);
		}
	}

	#endregion

}

/*
 * Forwards the controller's player events to same-named methods of the player view beside it, and
 * turns that view's reports into replies for the active logic. Replies named "end_..." reach the
 * logic's End, and "button" ones reach its Button.
 */
using RALVOTIX.Generics;

public class PlayerAssigner : AssignerBase, IAssigner
{
	#region IAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_player_show":
			// The view method is found by name through reflection, so renaming PlayerShow on the
			// view breaks this case only at run time.
			DoMethod("PlayerShow", args[0], args[1]);
			break;
		case "on_player_push":
			DoMethod("PlayerPush", args[0], args[1], args[2]);
			break;
		case "on_player_pull":
			DoMethod("PlayerPull", args[0], args[1]);
			break;
		case "on_player_info":
			DoMethod("PlayerInfo", args[0], args[1]);
			break;
		case "on_select_bone":
			DoMethod("SelectBone", args[0]);
			break;
		case "on_select_reset":
			DoMethod("SelectReset");
			break;
		// The field and the market clear on the same event.
		case "on_reset":
			DoMethod("PlayersReset");
			break;
		case "on_wait_pause":
			DoMethod("Wait", args[0]);
			break;
		}
	}

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		// The pulled bone and its tile go to the logic as the second and third values.
		case "on_player_pull":
			SendActiveLogic("end_player_pull", args[0], args[1]);
			break;
		case "on_player_push":
			// No values follow, so the logic only learns that the push ended.
			SendActiveLogic("end_player_push");
			break;
		case "on_wait_pause":
			SendActiveLogic("end_wait_pause");
			break;
		case "on_button_bone":
			// A tile click becomes a press whose second value is "bone", and the view's first
			// value follows it.
			SendActiveLogic("button", "bone", args[0]);
			break;
		case "on_button":
			SendActiveLogic("button", args[0]);
			break;
		}
	}

	#endregion
}

/*
 * Turns field events from game logic into named calls on the field: init, add, reset, closing a
 * bone, and selecting or clearing a selection. It reports bone button presses and field completion
 * back to logic as active-logic messages.
 */
using UnityEngine;
using RALVOTIX.Generics;
using ConsoleDomino;

public class FieldControllerAssigner : AssignerBase, IAssigner
{

	#region IAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_field_init":
			DoMethod("FieldInit", args[0], args[1]);
			break;
		case "on_field_add":
			DoMethod("FieldAdd", args[0], args[1]);
			break;
		case "on_reset":
			DoMethod("FieldReset");
			break;
		case "on_field_bone_close":
			DoMethod("FieldboneClose", args[0]);
			break;
		case "on_select_bone":
			DoMethod("SelectBone", args[0]);
			break;
		case "on_select_reset":
			DoMethod("SelectReset");
			break;
		}
	}

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_button_bone":
			// Sent as a "button" message with subtype "bone", carrying the first argument.
			SendActiveLogic("button", "bone", args[0]);
			break;
		case "on_field_completed":
			SendActiveLogic("end_field_completed");
			break;
		}
	}

	#endregion

}

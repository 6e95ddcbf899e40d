using RALVOTIX.Generics;

public class CurtainAssigner : AssignerBase, IAssigner
{
	#region IAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_curtain_back_set":
			DoMethod("SetBack", args[0], args[1]);
			break;
		// The tag is optional; without one the fade reports nothing.
		case "on_curtain_fore_set":
			DoMethod("SetFore", args[0], args[1], args.Args.Length > 2 ? args[2] : null);
			break;
		case "on_curtain_fast_show":
			DoMethod("FastShow");
			break;
		}
	}

	/// <summary>
	/// The tag of an ended fade ("curtain_exit", "curtain_back") goes to the active logic.
	/// </summary>
	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		SendActiveLogic(args[0]);
	}

	#endregion
}

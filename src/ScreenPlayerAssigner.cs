/*
 * Passes the on_players_count argument to SetPlayersCount; other events are ignored, and only
 * global event handling is overridden.
 */
using UnityEngine;
using RALVOTIX.Generics;
using ConsoleDomino;

public class ScreenPlayerAssigner : AssignerBase, IAssigner
{

	#region IAssigner implementation

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		if(args.EventName == "on_players_count")
		{
			DoMethod("SetPlayersCount", args[0]);
		}
	}

	#endregion

}

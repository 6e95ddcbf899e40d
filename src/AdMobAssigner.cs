/*
 * Maps the global events on_admob_load and on_admob_show to Load and Show calls, and ignores any
 * other event name.
 */
using RALVOTIX.Generics;
using ConsoleDomino;

public class AdMobAssigner : AssignerBase, IAssigner
{
	#region IAssigner implementation

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_admob_load":
			DoMethod("Load");
			break;
		case "on_admob_show":
			Do("Show");
			break;
		}
	}

	#endregion
}

/*
 * Routes global events for showing an interstitial ad and for showing or hiding a banner to the
 * matching method calls; other event names are ignored.
 */
using RALVOTIX.Generics;
using ConsoleDomino;

public class ToolsAssigner : AssignerBase, IAssigner
{
	#region IAssigner implementation

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_adt_show_interstitial":
			DoMethod("ShowInterstitial");
			break;
		case "on_adt_show_banner":
			DoMethod("ShowBanner");
			break;
		case "on_adt_hide_banner":
			DoMethod("HideBanner");
			break;
		}
	}

	#endregion
}

/*
 * Drives the market: global events initialise it, draw one or several bones, remove a bone or
 * reset it. Its results return to logic as button or end-of-draw messages.
 */
using UnityEngine;
using RALVOTIX.Generics;
using ConsoleDomino;

public class MarketAssigner : AssignerBase, IAssigner
{
	
	#region Actions
	
	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_market_init":
			DoMethod("MarketInit", args[0]);
			break;
		case "on_market_pull":
			DoMethod("MarketPull");
			break;
		case "on_market_pull_many":
			DoMethod("MarketPullMany", args[0], args[1]);
			break;
		case "on_market_remove":
			DoMethod("MarketRemove", args[0]);
			break;
		// FieldControllerAssigner also handles on_reset, so one reset event clears both the market
		// and the field.
		case "on_reset":
			DoMethod("MarketReset");
			break;
		}
	}
	
	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "button_market":
			SendActiveLogic(args.EventName, args[0]);
			break;
		case "on_market_pull":
			SendActiveLogic("end_market_pull", args[0]);
			break;
		case "on_market_pull_many":
			SendActiveLogic("end_market_pull_many", args[0]);
			break;
		}
	}
	
	#endregion
}

using RALVOTIX.Generics;

public class RpcAssigner : AssignerBase, IAssigner
{
	#region IAssigner

	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_rpc_get_statistic":
			DoMethod("GetStatistic");
			break;
		// The variant, then its wins, games and score.
		case "on_rpc_set_statistic":
			DoMethod("SetStatistic", args[0], args[1], args[2], args[3]);
			break;
		}
	}

	/// <summary>
	/// Every reply carries one value (the data, or the error's text).
	/// </summary>
	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		switch(args.EventName)
		{
		case "on_responce":
			SendActiveLogic("end_responce", args[0]);
			break;
		case "on_error_responce":
			SendActiveLogic("end_error_responce", args[0]);
			break;
		case "on_http_error":
			SendActiveLogic("end_http_error", args[0]);
			break;
		}
	}

	#endregion
}

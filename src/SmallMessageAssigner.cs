/*
 * Shows or hides a small message on configurable event names, and forwards every result as a
 * "button" "close" message.
 */
using ConsoleDomino;
using RALVOTIX.Generics;

public class SmallMessageAssigner : AssignerBase, IAssigner
{
	/// <summary>
	/// Public fields, so each instance's event names can be set separately. The checks below are
	/// separate ifs, so equal names would trigger both Show and Hide.
	/// </summary>
	public string eventShow = "on_small_message_show";
	public string eventHide= "on_small_message_hide";

	#region IAssigner implementation
	
	protected override void HandleOnGlobalEvent (object sender, LogicEventArgs args)
	{
		if(args.EventName == eventShow)
		{
			Do("Show", args[0]);
		}
		if(args.EventName == eventHide)
		{
			Do("Hide");
		}
	}

	protected override void HandleOnResult (object sender, LogicEventArgs args)
	{
		// Ignores the result's event name and passes the whole argument array.
		SendActiveLogic("button", "close", args.Args);
	}

	#endregion
}

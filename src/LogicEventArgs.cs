using System;

/// <summary>
/// A handler of the events that pass between the logic, the assigners and the views.
/// </summary>
public delegate void DLogicEvent(object sender, LogicEventArgs args);

/// <summary>
/// An event by name with its arguments; args[i] reads the i-th argument.
/// </summary>
public class LogicEventArgs : EventArgs
{
    public LogicEventArgs(string eventName, params object[] args)
    {
        this.EventName = eventName;
        this.Args = args;
    }

    public string EventName { get; private set; }

    public object[] Args { get; private set; }

    public object this[int index]
    {
        get { return this.Args[index]; }
    }
}

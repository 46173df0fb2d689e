namespace Com.Norbenia.Events
{
    /// <summary>
    /// The type an Event's Target names; nothing dispatches through it yet.
    /// </summary>
    public class EventDispatcher
    {
    }
}

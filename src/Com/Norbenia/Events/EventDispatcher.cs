namespace Com.Norbenia.Events
{
    /// <summary>
    /// The type an Event's Target names.
    /// </summary>
    public class EventDispatcher
    {
    }
}

/// <summary>
/// Empty subclass of BF_Base that the story behaviours here derive from.
/// </summary>
public class BF_StoryBase : BF_Base
{
}

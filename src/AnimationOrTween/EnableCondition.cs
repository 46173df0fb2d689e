/*
 * Enable options numbered 0 to 2, from DoNothing through IgnoreDisabledState.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}

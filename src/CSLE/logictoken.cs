/*
 * The six comparison kinds less, less_equal, more, more_equal, equal and not_equal, valued 0 to 5.
 */
namespace CSLE
{
	public enum logictoken
	{
		less,
		less_equal,
		more,
		more_equal,
		equal,
		not_equal
	};
}

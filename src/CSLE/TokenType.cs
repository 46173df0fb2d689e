/*
 * Categories a lexed token can have; UNKNOWN is 0, the default value.
 */
namespace CSLE
{
	public enum TokenType
	{
		UNKNOWN,
		KEYWORD,
		PUNCTUATION,
		IDENTIFIER,
		TYPE,
		COMMENT,
		VALUE,
		STRING,
	}
}

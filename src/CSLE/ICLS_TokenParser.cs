/*
 * Tokenizer contract that exposes known type and keyword names, splits source text into tokens,
 * and saves or reloads token lists through a stream.
 */
using System.Collections.Generic;

namespace CSLE
{
	public interface ICLS_TokenParser
	{
		List<string> types{get;}
		List<string> keywords{get;}
		IList<Token> Parse(string line);
		void SaveTokenList(IList<Token> tokens, System.IO.Stream stream);
		IList<Token> ReadTokenList(System.IO.Stream stream);
	}
}

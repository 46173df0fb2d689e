/*
 * Contract for compiling token lists into expressions in two variants and optimizing an expression
 * in an environment. It also compiles or pre-compiles a file's tokens into a list of script types.
 */
using System.Collections.Generic;

namespace CSLE
{
	public interface ICLS_Expression_Compiler
	{
		ICLS_Expression Compile(IList<Token> tlist, ICLS_Environment content);
		ICLS_Expression Compile_NoBlock(IList<Token> tlist, ICLS_Environment content);
		ICLS_Expression Optimize(ICLS_Expression value, ICLS_Environment content);
		IList<ICLS_Type> FileCompile(ICLS_Environment env, string filename,
				IList<Token> tlist, bool embDebugToken);
		IList<ICLS_Type> FilePreCompile(ICLS_Environment env, string filename, IList<Token> tlist);
	}
}

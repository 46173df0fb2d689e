/*
 * Script functions called by keyword. Free functions take content and parameters, and member
 * functions also take the target object.
 */
using System.Collections.Generic;

namespace CSLE
{
	public interface ICLS_Function
	{
		string keyword{get;}
		CLS_Content.Value Call(CLS_Content content, IList<CLS_Content.Value> param);
	}
	
	public interface ICLS_Function_Member
	{
		string keyword { get; }
		CLS_Content.Value Call(CLS_Content content, object objthis, IList<CLS_Content.Value> param);
	}
}

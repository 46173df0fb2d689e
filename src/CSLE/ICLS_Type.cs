/*
 * Two extensions of ICLS_Type. One accepts a list of base types, and the other builds .NET
 * delegates from a script function or a lambda in a given environment.
 */
using System.Collections.Generic;

namespace CSLE
{
    public interface ICLS_Type_WithBase : ICLS_Type
    {
        void SetBaseType(System.Collections.Generic.IList<ICLS_Type> types);
    }

    /// <summary>
    /// 连动委托类型
    /// </summary>
    public interface ICLS_Type_Dele : ICLS_Type
    {
        /// <summary>
        /// 创建委托 -- 函数
        /// </summary>
        System.Delegate CreateDelegate(ICLS_Environment env, DeleFunction lambda);
        /// <summary>
        /// 创建委托 -- lambda表达式
        /// </summary>
        System.Delegate CreateDelegate(ICLS_Environment env, DeleLambda lambda);
    }
	
}

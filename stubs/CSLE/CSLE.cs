// Stand-in for the CSLE script engine's types that the interfaces in src/CSLE name: declarations only, nothing calls them.
namespace CSLE
{
    public struct Token
    {
    }

    public interface ICLS_Environment
    {
    }

    public interface ICLS_Expression
    {
    }

    public interface ICLS_Type
    {
    }

    public class CLS_Content
    {
        public class Value
        {
        }
    }

    public class DeleFunction
    {
    }

    public class DeleLambda
    {
    }
}

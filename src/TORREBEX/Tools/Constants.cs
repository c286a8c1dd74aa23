/*
 * Integer result codes for XML node operations: zero means success and each nonzero value names
 * one failure, such as a missing node or attribute.
 */
namespace TORREBEX.Tools
{
    public class Constants
    {
        public const int I_OK = 0;

        public const int E_HASADDDECL = -1;

        public const int E_HASADDROOT = -2;

        public const int E_NODENOTFOUND = -11;

        public const int E_PARENTNODENOTFOUND = -12;

        public const int E_NOTARGETNODE = 13;

        public const int E_ILLEGALPARAMETER = -14;

        public const int E_ATTRNOTFOUND = -15;

        public const int E_CATCHTHROW = -100;
    }
}

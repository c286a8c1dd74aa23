/*
 * Error numbers for loading, saving, looking up and building XML: 1 and 2 cover load and save, 17
 * to 19 cover lookups, 33 to 44 cover validation and insertion failures, and zero means no error.
 */
namespace TORREBEX.Tools
{
    public class ErrorNo
    {
        public const int E_NONE = 0;

        public const int E_LOADXML = 1;

        public const int E_SAVEXML = 2;

        public const int E_GETXMLNODE = 17;

        public const int E_GETXMLNODELIST = 18;

        public const int E_GETXMLATTRIBUTE = 19;

        /// <summary>
        /// These values differ from the codes with the same names in Constants, so a number from
        /// one table cannot be read with the other.
        /// </summary>
        public const int E_HASADDDECL = 33;

        public const int E_HASADDROOT = 34;

        public const int E_PARENTNODENOTFOUND = 35;

        public const int E_NOTARGETNODE = 36;

        public const int E_ILLEGALPARAMETER = 37;

        public const int E_ATTRNOTFOUND = 38;

        public const int E_ADDXMLDECL = 39;

        public const int E_ADDXMLROOT = 40;

        public const int E_ADDSUBNODE = 41;

        public const int E_ADDSIBNODE = 42;

        public const int E_ADDXMLATRR = 43;

        public const int E_ADDCOMMENT = 44;
    }
}

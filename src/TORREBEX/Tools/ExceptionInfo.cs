/*
 * Holds the details of one unmanaged exception as plain strings, alongside a static table that
 * maps an exception code string to a readable name. Keys use the default case-sensitive string
 * comparison, so a lookup only matches the lowercase "0x"-prefixed form. For example, "0xC0000005"
 * finds nothing while "0xc0000005" does.
 */
using System;
using System.Collections.Generic;

namespace TORREBEX.Tools
{
    /// <summary>
    /// Each property is freely settable and unchecked. No member here fills InfoFromCode from
    /// ExceptionDescriptions, so whoever builds an instance must do that lookup.
    /// </summary>
    public class ExceptionInfo
    {
        //例外代码，按 DumpAnalyze 查找的 "0x" 加小写十六进制代码为键
        internal static Dictionary<string, string> ExceptionDescriptions = new Dictionary<string, string> {
            {"0xc0000005","EXCEPTION_ACCESS_VIOLATION"},
            {"0xc000008c","EXCEPTION_ARRAY_BOUNDS_EXCEEDED"},
            {"0x80000002","EXCEPTION_DATATYPE_MISALIGNMENT"},
            {"0xc000008d","EXCEPTION_FLT_DENORMAL_OPERAND"},
            {"0xc000008e","EXCEPTION_FLT_DIVIDE_BY_ZERO"},
            {"0xc000008f","EXCEPTION_FLT_INEXACT_RESULT"},
            {"0xc0000090","EXCEPTION_FLT_INVALID_OPERATION"},
            {"0xc0000091","EXCEPTION_FLT_OVERFLOW"},
            {"0xc0000092","EXCEPTION_FLT_STACK_CHECK"},
            {"0xc0000093","EXCEPTION_FLT_UNDERFLOW"},
            {"0xc0000094","EXCEPTION_INT_DIVIDE_BY_ZERO"},
            {"0xc0000095","EXCEPTION_INT_OVERFLOW"},
            {"0xc0000096","EXCEPTION_PRIV_INSTRUCTION"},
            {"0xc0000006","EXCEPTION_IN_PAGE_ERROR"},
            {"0xc000001d","非法指令"},
            {"0xc0000025","EXCEPTION_NONCONTINUABLE_EXCEPTION"},
            {"0xc00000fd","栈溢出"},
            {"0xc0000026","EXCEPTION_INVALID_DISPOSITION"},
            {"0x80000001","EXCEPTION_GUARD_PAGE"},
            {"0xc0000008","EXCEPTION_INVALID_HANDLE"}
        };

        //异常代码
        public String ExceptionCode { get; set; }

        //异常代码所表示的信息
        public String InfoFromCode { get; set; }

        //异常标志位
        public String ExceptionFlags { get; set; }

        //异常所在地址
        public String ExceptionAddress { get; set; }

        //异常所在模块
        public String ExceptionModule { get; set; }

        //异常所在地址的信息
        public String InfoFromAddress { get; set; }
    }
}

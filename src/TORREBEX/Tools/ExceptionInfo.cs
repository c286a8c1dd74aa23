using System;
using System.Collections.Generic;

namespace TORREBEX.Tools
{
    /// <summary>
    /// Holds one native exception's details as text; every property may be null until set.
    /// </summary>
    public class ExceptionInfo
    {
        //例外代码
        internal static Dictionary<string, string> ExceptionDescriptions = new Dictionary<string, string> {
            {"EXCEPTION_ACCESS_VIOLATION" ,"EXCEPTION_ACCESS_VIOLATION"},
            {"EXCEPTION_ARRAY_BOUNDS_EXCEEDED","EXCEPTION_ARRAY_BOUNDS_EXCEEDED"},
            {"EXCEPTION_DATATYPE_MISALIGNMENT","EXCEPTION_DATATYPE_MISALIGNMENT"},
            {"EXCEPTION_FLT_DENORMAL_OPERAND","EXCEPTION_FLT_DENORMAL_OPERAND"},
            {"EXCEPTION_FLT_DIVIDE_BY_ZERO","EXCEPTION_FLT_DIVIDE_BY_ZERO"},
            {"EXCEPTION_FLT_INEXACT_RESULT","EXCEPTION_FLT_INEXACT_RESULT"},
            {"EXCEPTION_FLT_INVALID_OPERATION","EXCEPTION_FLT_INVALID_OPERATION"},
            {"EXCEPTION_FLT_OVERFLOW","EXCEPTION_FLT_OVERFLOW"},
            {"EXCEPTION_FLT_STACK_CHECK","EXCEPTION_FLT_STACK_CHECK"},
            {"EXCEPTION_FLT_UNDERFLOW","EXCEPTION_FLT_UNDERFLOW"},
            {"EXCEPTION_INT_DIVIDE_BY_ZERO","EXCEPTION_INT_DIVIDE_BY_ZERO"},
            {"EXCEPTION_INT_OVERFLOW","EXCEPTION_INT_OVERFLOW"},
            {"EXCEPTION_PRIV_INSTRUCTION","EXCEPTION_PRIV_INSTRUCTION"},
            {"EXCEPTION_IN_PAGE_ERROR","EXCEPTION_IN_PAGE_ERROR"},
            {"EXCEPTION_ILLEGAL_INSTRUCTION","非法指令"},
            {"EXCEPTION_NONCONTINUABLE_EXCEPTION","EXCEPTION_NONCONTINUABLE_EXCEPTION"},
            {"EXCEPTION_STACK_OVERFLOW","栈溢出"},
            {"EXCEPTION_INVALID_DISPOSITION","EXCEPTION_INVALID_DISPOSITION"},
            {"EXCEPTION_GUARD_PAGE","EXCEPTION_GUARD_PAGE"},
            {"EXCEPTION_INVALID_HANDLE","EXCEPTION_INVALID_HANDLE"}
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

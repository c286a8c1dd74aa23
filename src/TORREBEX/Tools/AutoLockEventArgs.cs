using System;

namespace TORREBEX.Tools
{
    /// <summary>
    /// AutoLockEventArgs。
    /// </summary>
    public class AutoLockEventArgs : EventArgs
    {
        /// <summary>
        /// 程序拥有者。
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// 锁定通知文字。
        /// </summary>
        public string LockNotice { get; set; }

        /// <summary>
        /// 解锁验证方法。
        /// </summary>
        public Func<string,bool> VertifyFunc { get; set; }

        /// <summary>
        /// 自定义锁定窗口。
        /// </summary>
        public object CustomLockWindow { get; set; }

        /// <summary>
        /// 是否取消锁定。
        /// </summary>
        public bool Cancel { get; set; }
    }
}

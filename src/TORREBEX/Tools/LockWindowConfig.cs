using System;

namespace TORREBEX.Tools
{
    /// <summary>
    /// 锁定窗口配置。
    /// </summary>
    public class LockWindowConfig
    {
        /// <summary>
        /// 锁定界面窗口。
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// 锁定验证方法。
        /// </summary>
        public Func<string, bool> VertifyFunc { get; set; }

        /// <summary>
        /// 自定义锁定窗口。
        /// </summary>
        public object CustomLockWindow { get; set; }

        /// <summary>
        /// 锁定文字通知。
        /// </summary>
        public string LockNotice { get; set; }

        /// <summary>
        /// 错误文字通知。
        /// </summary>
        public string ErrorNotice { get; set; }

        /// <summary>
        /// LockWindowConfig。
        /// </summary>
        public LockWindowConfig()
        {
            // Default notices shown when the caller leaves them unset; both can be overwritten
            // after construction, and an assigned null is not replaced by these defaults.
            this.LockNotice = "窗口已被锁定，请输入解锁密码";
            this.ErrorNotice = "输入解锁密码错误";
        }
    }
}

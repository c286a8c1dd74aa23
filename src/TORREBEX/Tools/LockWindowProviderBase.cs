using System;
using System.Windows.Controls;

namespace TORREBEX.Tools
{
    /// <summary>
    /// 锁定窗口行为基类
    /// </summary>
    public abstract class LockWindowProviderBase : UserControl
    {
        #region Events

        /// <summary>
        /// 校验发生时触发
        /// </summary>
        public event EventHandler<VertifyingEventArgs> Vertifying;

        /// <summary>
        /// 触发<see cref="Vertifying"/>事件
        /// </summary>
        /// <param name="e"><see cref="VertifyingEventArgs"/></param>
        protected virtual void OnVertifying(VertifyingEventArgs e)
        {
            // No subscriber means the check is silently dropped and the screen stays locked.
            if (this.Vertifying != null)
                this.Vertifying(this, e);
        }

        #endregion

        #region Methods

        /// <summary>
        /// 校验完成后调用
        /// </summary>
        /// <param name="result">校验结果</param>
        public abstract void OnVertifyed(bool result);

        #endregion
    }
}

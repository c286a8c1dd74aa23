/*
 * Event data wrapping an exception. A private setter fixes the exception at construction, while
 * Handled starts false and is the one value a handler can set.
 */
using System;

namespace TORREBEX.Tools
{
    public class UpdateExceptionEventArgs : EventArgs
    {
        private Exception _exception;

        private bool _handled;

        public Exception Exception
        {
            get
            {
                return this._exception;
            }

            private set
            {
                this._exception = value;
            }
        }

        public bool Handled
        {
            get
            {
                return this._handled;
            }

            set
            {
                this._handled = value;
            }
        }

        public UpdateExceptionEventArgs(Exception e)
        {
            this.Exception = e;
        }
    }
}

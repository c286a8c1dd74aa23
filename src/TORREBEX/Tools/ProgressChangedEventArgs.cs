/*
 * Event data for a progress report: an integer file id, two long progress values and an error
 * text, all passed to the constructor. Every property has a public setter, so any handler can
 * change values that other handlers and the raiser read later.
 */
using System;

namespace TORREBEX.Tools
{
    public class ProgressChangedEventArgs : EventArgs
    {
        private int _currentFileId;

        private long _oneFileProcess;

        private long _allFileProcess;

        private string _errorInfo;

        public int CurrentFileId
        {
            get
            {
                return this._currentFileId;
            }

            set
            {
                this._currentFileId = value;
            }
        }

        public long OneFileProcess
        {
            get
            {
                return this._oneFileProcess;
            }

            set
            {
                this._oneFileProcess = value;
            }
        }

        public long AllFileProcess
        {
            get
            {
                return this._allFileProcess;
            }

            set
            {
                this._allFileProcess = value;
            }
        }

        public string ErrorInfo
        {
            get
            {
                return this._errorInfo;
            }

            set
            {
                this._errorInfo = value;
            }
        }

        /// <summary>
        /// Assigns through the setters, which only store the value, so this matches writing the
        /// fields directly; no argument is checked, and null text or negative values pass through
        /// unchanged.
        /// </summary>
        public ProgressChangedEventArgs(int currentFileId, long oneFileProcess, long allFileProcess, string errorInfo)
        {
            this.CurrentFileId = currentFileId;
            this.OneFileProcess = oneFileProcess;
            this.AllFileProcess = allFileProcess;
            this.ErrorInfo = errorInfo;
        }
    }
}

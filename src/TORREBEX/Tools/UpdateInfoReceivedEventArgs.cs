/*
 * Event data that carries one WebUpdateInfo object, passed in the constructor and still
 * replaceable afterwards through the public setter.
 */
using System;

namespace TORREBEX.Tools
{
    public class UpdateInfoReceivedEventArgs : EventArgs
    {
        private WebUpdateInfo _updateInfo;

        public WebUpdateInfo UpdateInfo
        {
            get
            {
                return _updateInfo;
            }
            set
            {
                _updateInfo = value;
            }
        }

        public UpdateInfoReceivedEventArgs(WebUpdateInfo updateInfo)
        {
            UpdateInfo = updateInfo;
        }
    }
}

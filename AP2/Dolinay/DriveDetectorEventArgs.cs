using System;

namespace Dolinay
{
    public class DriveDetectorEventArgs : EventArgs
    {
        /// <summary>
        /// Cancel starts false, so the action proceeds unless a handler sets it.
        /// </summary>
        public bool Cancel;        // Cancel flag, if set in event handler prevents the action.
        public string Drive;             // Name of the drive changed
        public bool HookQueryRemove;    // True to hook this particular drive letter

        /// <summary>
        /// Constructor with default value of false for Hook flag.
        /// </summary>
        public DriveDetectorEventArgs()
        {
            this.Cancel = false;
            this.Drive = "";
            this.HookQueryRemove = false;
        }
    }


}

using System;

namespace Dolinay
{
    public class DriveDetectorEventArgs : EventArgs
    {
        /// <summary>
        /// Cancel starts true, so a handler must clear it to let the action proceed.
        /// </summary>
        public bool Cancel;        // Cancel flag, if set in event handler prevents the action.
        public string Drive;             // Name of the drive changed
        public bool HookQueryRemove;    // True to hook this particular drive letter

        /// <summary>
        /// Constructor with default value of false for Hook flag.
        /// </summary>
        public DriveDetectorEventArgs()
        {
            this.Cancel = true;
            this.Drive = "";
            this.HookQueryRemove = false;
        }
    }


}

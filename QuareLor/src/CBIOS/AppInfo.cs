/*
 * Holds an application ID and three RAM sizes behind read-only public properties, and returns the
 * size that matches a given RAMType.
 */
using System;

namespace QuareLor.CBIOS
{
    internal class AppInfo : IAppInfo
    {
        internal AppInfo(int appID, int ram1, int ram2, int ram3)
        {
            this.AppID = appID;
            this.Ram1 = ram1;
            this.Ram2 = ram2;
            this.Ram3 = ram3;
        }

        /// <summary>
        /// Starts every value at zero so that a derived class can fill them in later through
        /// SetAppInfo.
        /// </summary>
        protected AppInfo()
            : this(0, 0, 0, 0)
        {
        }

        protected void SetAppInfo(int appID, int ram1, int ram2, int ram3)
        {
            this.AppID = appID;
            this.Ram1 = ram1;
            this.Ram2 = ram2;
            this.Ram3 = ram3;
        }

        public int AppID { get; private set; }
        public int Ram1 { get; private set; }
        public int Ram2 { get; private set; }
        public int Ram3 { get; private set; }

        /// <summary>
        /// Any RAMType other than RAM1, RAM2 or RAM3 throws IndexOutOfRangeException instead of
        /// returning a default size.
        /// </summary>
        public int GetSize(RAMType ram)
        {
            switch (ram)
            {
                case RAMType.RAM1: return this.Ram1;
                case RAMType.RAM2: return this.Ram2;
                case RAMType.RAM3: return this.Ram3;
                default: throw new IndexOutOfRangeException();
            }
        }
    }
}

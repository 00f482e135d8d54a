/*
 * Data holders for events. Evt records one event with its time, main and additional status and
 * info words, error, warning and service flags, and a user id. EvtStat keeps counts and summed
 * durations for the times a flag was false and the times it was true.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class Evt
    {

        public Evt()
        {
        }

        /// <summary>
        /// MemberwiseClone gives a fully independent copy here, because every property is a value
        /// type or a nullable value type.
        /// </summary>
        public Evt  Clone   ()
        {
            return (Evt) this.MemberwiseClone();
        }

        public    DateTime?       DateTime
        {
            get;
            set;
        }

        public    UInt16?           wMainStatus
        {
            get;
            set;
        }

        public UInt16?              wAddStatus
        {
            get;
            set;
        }

        public    UInt16?           wMainInfo
        {
            get;
            set;
        }

        public UInt16?              wAddInfo
        {
            get;
            set;
        }

        public    Boolean         oIsErrorMsg
        {
            get;
            set;
        }

        public    Boolean         oIsWarnMsg
        {
            get;
            set;
        }

        public    Boolean         oIsService
        {
            get;
            set;
        }

        public    UInt16          wUserId
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other flags this one is nullable, so it can also be left unknown.
        /// </summary>
        public    Boolean?        IsErrorCommunicationShortTerm
        {
            get;
            set;
        }

    }

    public class EvtStat
    {
        public    UInt16      wMainEvt
        {
            get;
            set;
        }

        public    UInt16      wAddEvt
        {
            get;
            set;
        }

        public    Int32       lIsFlagFalseCnt
        {
            get;
            set;
        }

        public    UInt32      lIsFlagFalseDuration
        {
            get;
            set;
        }

        public    Int32       lIsFlagTrueCnt
        {
            get;
            set;
        }

        public    UInt32      lIsFlagTrueDuration
        {
            get ;
            set;
        }
    }
}

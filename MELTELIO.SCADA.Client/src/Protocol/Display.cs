/*
 * Holds four lines of text, Row1 to Row4, as plain strings that stay null until set.
 */
using System;
using MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class Display
    {


        public String   Row1
        {
            get;
            set;
        }

        public String   Row2
        {
            get;
            set;
        }

        public String   Row3
        {
            get;
            set;
        }
        public String   Row4
        {
            get;
            set;
        }

    }
}

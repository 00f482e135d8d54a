/*
 * Plain pair of a name and a numeric key; the one-argument constructor sets only the name, so Key
 * starts at 0.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class DatPair
    {
        public DatPair()
        {

        }

        public DatPair( String sName)
        {
            this.Name   = sName;
        }

        public String Name
        {
            get;
            set;
        }

        public UInt32 Key
        {
            get;
            set;
        }
    }
}

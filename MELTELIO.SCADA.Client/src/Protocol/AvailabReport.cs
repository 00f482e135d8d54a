using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Common fields of an availability entry; TPeriods is filled with six sums per entry by the
    /// parser.
    /// </summary>
    public class AvailBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AvailBase()
        {
            TPeriods = new List<uint>();
        }
        /// <summary>
        /// Plant ID.
        /// Bit 4..7 hold type (0=WECS, 1=windfarm).
        /// </summary>
        public byte PlantId { get; set; }
        /// <summary>
        /// Date and time.
        /// </summary>
        public DateTime? DateTime { get; set; }
        /// <summary>
        /// Collection of sums of time periods.
        /// </summary>
        public List<uint> TPeriods { get; set; }
    }

    public class Avail : AvailBase
    {
        public Avail()
        {
        }
        /// <summary>
        /// Time interval.
        /// </summary>
        public Interval Interval { get; set; }
        /// <summary>
        /// Plant name.
        /// </summary>
        public string TxtPlant { get; set; }
    }

    /// <summary>
    /// Availability enquiry (136):
    /// Download of availabilities from scada server to remote3.
    /// 
    /// Availabilities for windfarms, wind maps and wind maps groups.
    /// </summary>
    public class AvailabReport : Com
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bPlantType">Plant type (filter criterion).</param>
        public AvailabReport( byte bPlantType )
            : base( "AVAIL", 255 )
        {
            PlantType = bPlantType;
            SugEntryCntPerBlock = ushort.MaxValue;
            AvailsHist = new List<Avail>();
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <returns></returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();

            switch( AvailsHistReq.Interval )
            {
                case Interval.Year:
                    // The action ID encodes the interval; an interval not listed leaves the
                    // previous ActionId unchanged.
                    ActionId = 178; // 0xB2
                    break;
                case Interval.Month:
                    ActionId = 45; // 0x2d
                    break;
                case Interval.Day:
                    ActionId = 46; // 0x2e
                    break;
                case Interval.Hour:
                    ActionId = 47; // 0x2f
                    break;
            }

            if( AvailsHistReq.View == View.Details )
            {
                // Details request: year as two bytes in machine byte order, then month and day,
                // four bytes in all, e.g. 2024-03-05 gives E8 07 03 05 on little-endian.
                payload.AddRange( BitConverter.GetBytes( (ushort) AvailsHistReq.DateTime.Year ) ); // Year
                payload.Add( (byte) AvailsHistReq.DateTime.Month ); // Month n
                payload.Add( (byte) AvailsHistReq.DateTime.Day ); // Day n
            }

            return payload;
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <returns></returns>
        protected override void SetPayload( List<byte> payload,
            uint lNegEntryCntPerBlock,
            ushort wNegDataCntPerEntry )
        {
            // Initialize read cursor.
            int cursorRead = 0;

            // The list is rebuilt per block, so earlier blocks are not kept here.
            AvailsHist.Clear();

            // If "details" is selected in the dialog Available.
            if( AvailsHistReq.View == View.Details )
            {
                // L__Pos_02_Data_Ofs_00
                ushort wYear = BitConverter.ToUInt16( payload.ToArray(), cursorRead );
                cursorRead += 2;
                // L__Pos_02_Data_Ofs_02
                byte bMonth = payload[cursorRead];
                cursorRead++;
                // L__Pos_02_Data_Ofs_03
                byte bDay = payload[cursorRead];
                cursorRead++;

                // Check if the date from the protocol is equal to the request (worked in tests).
                if( wYear != AvailsHistReq.DateTime.Year || bMonth != AvailsHistReq.DateTime.Month || bDay != AvailsHistReq.DateTime.Day )
                    throw new CfmDataException( "The date is invalid." );
            }

            // Reading past the end of a short payload ends parsing; entries read so far stay in
            // the list.
            try
            {
                for( uint i = 0; i < lNegEntryCntPerBlock; ++i )
                {
                    // Plant ID.
                    byte bPlantId = payload[cursorRead];
                    cursorRead++;                    

                    // Check for non-zero entries.
                    if( AvailsHistReq.View == View.Details || bPlantId != 0 )
                    {
                        // Create an entry in the data class.
                        Avail avail = new Avail();
                        avail.PlantId = bPlantId;

                        // Date is built by adding offsets to year 1 day 1, so year 2024, month 3,
                        // day 5 gives 2024-03-05; a zero month or day steps back across the
                        // boundary.
                        DateTime date = new DateTime();

                        // Year.
                        date = date.AddYears(BitConverter.ToUInt16(payload.ToArray(), cursorRead) - 1);
                        cursorRead += 2;
                        // Month.
                        date = date.AddMonths(payload[cursorRead] - 1);
                        cursorRead ++;
                        // Day.
                        date = date.AddDays(payload[cursorRead] - 1);
                        cursorRead ++;

                        avail.DateTime = date;

                        // Sums of the time periods.
                        for( byte j = 0; j < 6; ++j )
                        {
                            avail.TPeriods.Add( BitConverter.ToUInt32( payload.ToArray(), cursorRead ) );
                            cursorRead += 4;
                        }

                        // Padding for alignment.
                        cursorRead += 1;

                        // Add the entry to the collection.
                        AvailsHist.Add( avail );
                    }
                    else
                    {
                        // There are no entries filled with zeroes allowed for "collect view".                        
                        cursorRead += 2 + 1 + 1 + ( 4 * 6 ) + 1;
                    }

                }
            }
            catch( ArgumentException )
            {
                // Ignore.                
            }
        }

        /// <summary>
        /// Enquiry.
        /// </summary>
        public AvailsHistReq AvailsHistReq { get; set; }
        /// <summary>
        /// Downloaded reports.
        /// </summary>
        public List<Avail> AvailsHist { get; set; }
    }

    /// <summary>
    /// Enquiry.
    /// </summary>
    public class AvailsHistReq
    {
        public AvailsHistReq()
        {
        }

        /// <summary>
        /// View/report.
        /// </summary>
        public View View { get; set; }
        /// <summary>
        /// Time interval.
        /// </summary>
        public Interval Interval { get; set; }
        /// <summary>
        /// Date and time to filter for report, used for option "Details".
        /// </summary>
        public DateTime DateTime { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Comment:
    /// Request RIN Error Entries.
    /// Example output:
    /// #  Time        Scada Message
    /// 1  -           LEA TP konfig aktiv | cfg 6.7 at 1969/12/31 24:00:00 CeWi:1306
    /// 2  06:17:31    1004:Auftau-Modus ist aktiv. LEN TP
    /// 3  05:20:06    3090:Up-Date erfolgreich @20140801192335W.LAW5 10 von 20 Schritte      ... erfolgreich
    /// 4  03:25:20    3090:Up-Date erfolgreich @20140801192335W.LAW45 10 von 20 Schritte      ... erfolgreich
    /// 5  03:25:19    3090:Up-Date erfolgreich @20140801192335W.LAW31:LAW45 8 von 20 Schritte
    /// 6  03:25:18    3090:Up-Date erfolgreich @20140801192335W.LAW17:LAW30 6 von 20 Schritte
    /// 7  03:25:17    3090:Up-Date erfolgreich @20140801192335W.LAW16 4 von 20 Schritte      ... erfolgreich
    /// 8  03:25:17    3090:Up-Date erfolgreich @20140801192335W.LAW1:LAW15 2 von 20 Schritte
    /// 9  03:25:17    3090:Up-Date erfolgreich @20140801191415W.LAW31:LAW45 0 von 20 Schritte
    /// 10 03:23:53    3090:Up-Date gestartet   20140801191415W.LAW31:LAW45 20 Schritte
    /// </summary>
    public class BnkReportOl : Com
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BnkReportOl()
            : base( "BNK", 131 )
        {
            // Requests as many entries per block as the server will give.
            SugEntryCntPerBlock = ushort.MaxValue;
            IsEntryCnt = true;
            LogItemsBnk = new List<LogItemBnk>();
        }

        /// <summary>
        /// Parser.
        /// </summary>
        /// <param name="payload">Payload.</param>
        /// <param name="negEntryCntPerBlock">See base.</param>
        /// <param name="negDataCntPerEntry">See base.</param>
        protected override void SetPayload( List<byte> payload, uint negEntryCntPerBlock, ushort negDataCntPerEntry )
        {
            int index = 0;

            // Cleared per block; each call holds only the entries of the current payload.
            LogItemsBnk.Clear();

            for( uint i = 0; i < negEntryCntPerBlock; i++ )
            {
                LogItemBnk logItemBnk = new LogItemBnk();

                logItemBnk.DateTime = ToDateTime( payload, ref index );
                logItemBnk.Status = ToByte( payload, ref index );
                logItemBnk.Error = ToByte( payload, ref index );
                // Text field has a fixed width of 81 bytes, so each entry's size stays constant
                // and the index stays aligned.
                logItemBnk.Text = ToString( payload, ref index, 81 );

                LogItemsBnk.Add( logItemBnk );
            }
        }

        /// <summary>
        /// Downloaded RIN entries.
        /// </summary>
        public List<LogItemBnk> LogItemsBnk { get; private set; }
    }
}

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// One plant's entry in a list of plant data (e.g. the WEC parameters of a group): plant id,
    /// plant text and the data read for it.
    /// </summary>
    public class plantItem
    {
        public plantItem(byte bId, string sTxt, object objData)
        {
            this.bId = bId;
            this.sTxt = sTxt;
            this.objData = objData;
        }

        public byte bId { get; }

        public string sTxt { get; }

        public object objData { get; set; }
    }
}

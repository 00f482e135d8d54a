namespace MELTELIO.SCADA.Remote3.Site
{
    /// <summary>
    /// This class has all properties of a modem connection
    /// </summary>
    public class ConModem
    {
        /// <summary>
        /// Country code
        /// </summary>
        public string   CodeCountry          { get; set; }
        /// <summary>
        /// Area code
        /// </summary>
        public string   CodeArea             { get; set; }
        /// <summary>
        /// Phone number including optional blocking
        /// </summary>
        public string   PhoneNumber          { get; set; }
		/// <summary>
		/// Leaves all three fields null until set.
		/// </summary>
		public ConModem()
		{
		}
    }
}

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a process. <br />
    /// [From CFM r40494 LogProcessInfo 31.3.2021]
    /// </summary>
    public class Process
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public Process()
        {
        }

        /// <summary>
        /// Creates a new object and initialize all values with those of the given object.
        /// </summary>
        /// <param name="process">process with the default values</param>
        public Process(Process process)
        {
            // Copies the three members one by one; the strings are shared, which is harmless since
            // strings cannot change.
            ClassName = process.ClassName;
            InstanceName = process.InstanceName;
            Address = process.Address;
        }


        /// <summary>
        /// Gets or sets the class name of the process.
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Gets or sets the instance name.
        /// </summary>
        public string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        public byte Address { get; set; }
    }

}

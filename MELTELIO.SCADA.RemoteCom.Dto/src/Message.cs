namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Links an event to the text sent for it and to the telephone numbers that receive it.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Event mapped on one or more messages
        /// </summary>
        public Event Event { get; set; }

        /// <summary>
        /// ID of the device that has raised the event
        /// </summary>
        public byte IdDevice { get; set; }

        /// <summary>
        /// Text that should be sent for this event
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Indicates whether message shold be sent to the respective phone number
        /// </summary>
        public bool IsTelephoneNumber1 { get; set; }

        /// <summary>
        /// Indicates whether message shold be sent to the respective phone number
        /// </summary>
        public bool IsTelephoneNumber2 { get; set; }

        /// <summary>
        /// Indicates whether message shold be sent to the respective phone number
        /// </summary>
        public bool IsTelephoneNumber3 { get; set; }

        /// <summary>
        /// Indicates whether this message is active or not
        /// </summary>
        public bool IsActive { get; set; }
    }
}

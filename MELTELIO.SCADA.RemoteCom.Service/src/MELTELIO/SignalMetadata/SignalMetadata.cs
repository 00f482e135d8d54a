namespace MELTELIO.SignalMetadata
{
    using System.Collections.Generic;

    /// <summary>
    /// Signal metadata of the site: the ids of the wind energy converters (WEC) the metadata
    /// describes.
    /// </summary>
    public static class SignalMetadata
    {
        public static List<byte> WEC { get; } = new List<byte>();
    }
}

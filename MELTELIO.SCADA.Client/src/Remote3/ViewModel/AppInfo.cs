using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// About box: program name, version and the endpoint addresses in use.
    /// </summary>
    public class AppInfo
    {
        public AppInfo(string name, Version version, string uriEndpoints)
        {
            Name = name;
            Version = version;
            UriEndpoints = uriEndpoints;
        }

        public string Name { get; }

        public Version Version { get; }

        public string UriEndpoints { get; }
    }
}

using System.Linq;
using System.Net;
using Telerik.Windows.Controls.Map;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Map provider whose tile requests carry an explicit user agent header.
    /// </summary>
    public class BugWorkaroundProvider : OpenStreetMapProvider
    {
        public BugWorkaroundProvider()
        {
            // 2019-12-05: Some webservers require a UserAgent, which was not available by default in former
            // Telerik UI versions. To be sure a UserAgent is given to the map server we workaround
            // by setting it explicitly.
            if (this.MapSources.Values.ToList()[0] is OpenStreetMapnikSource openStreetMapnikSource)
            {
                // The header is added only when the first map source is an OpenStreetMapnikSource;
                // otherwise no header is set.
                openStreetMapnikSource.WebHeaders.Add(HttpRequestHeader.UserAgent, "MELTELIO SCADA Remote 3");
            }
        }
    }
}

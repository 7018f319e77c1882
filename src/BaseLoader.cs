using System;
using System.Net;

namespace GeoLoader.Business.Loaders
{
  public abstract class BaseLoader
  {
    protected WebClient client = new SiteWebClient();

    /// <summary>
    /// Sends every request to the address in the SITE_URL environment variable, with the same path
    /// and query, when it is set; otherwise to the address given.
    /// </summary>
    private class SiteWebClient : WebClient
    {
      protected override WebRequest GetWebRequest(Uri address)
      {
        var site = Environment.GetEnvironmentVariable("SITE_URL");
        if (!String.IsNullOrEmpty(site))
          address = new Uri(new Uri(site), address.PathAndQuery);
        return base.GetWebRequest(address);
      }
    }
  }
}

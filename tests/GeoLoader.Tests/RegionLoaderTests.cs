/*
 * Tests RegionLoader.List against HTML served by a local HttpListener whose address goes into
 * SITE_URL, so the loader's web client fetches from it. Each test builds rows with Row, serves
 * them inside a using block and compares "Id Name" strings in returned order.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using GeoLoader.Business.Loaders;
using Xunit;

namespace GeoLoader.Tests
{
  public class RegionLoaderTests
  {
    [Fact]
    public void ListReadsTheCountrysCheckedRowsSortedByName()
    {
      // The expected result drops three of these rows: the one with another country prefix, the
      // one with id 0, and the unchecked one, which Row cannot build.
      var page = Row("1,75", "Шуша") + Row("11,6", "Душанбе гор.") + Row("1,0", "Все районы") + Row("1,26", "Гянджа") +
                 "<tr><td><input type=\"checkbox\" value=\"1,9\" name=\"r\"></td><td>Губа\n</td></tr>\n" + Row("1,3", "Агджабеди");
      using (Serve(page))
      {
        var result = new RegionLoader().List(1);

        // Order is by name, not by id or page order.
        Assert.Equal(new[] { "3 Агджабеди", "26 Гянджа", "75 Шуша" }, result.Select(r => r.Id + " " + r.Name));
      }
    }

    [Fact]
    public void ListFallsBackToTheBuiltInListWhenFewerThanTwoRowsAreFound()
    {
      // One row is under the two-row threshold, so it is not returned.
      using (Serve(Row("4,99", "Тбилиси")))
      {
        var result = new RegionLoader().List(4);

        // The ids are not ascending, so the built-in list is sorted by name as well.
        Assert.Equal(new[] { "1 Абхазия", "2 Аджария", "4 Гурия", "5 Имеретия", "6 Кахетия", "3 Квемо Картли", "8 Мцхета-Мтианети",
                             "10 Рача-Лечхуми и Квемо Сванети", "11 Самегрело и Земо Сванети", "7 Самцхе-Джавахетия", "9 Шида Картли" },
                     result.Select(r => r.Id + " " + r.Name));
      }
    }

    [Fact]
    public void ListReturnsTheScrapedRowsForACountryWithoutBuiltInList()
    {
      using (Serve(Row("99,5", "Остров")))
      {
        var result = new RegionLoader().List(99);

        Assert.Equal(new[] { "5 Остров" }, result.Select(r => r.Id + " " + r.Name));
      }
    }

    private static string Row(string value, string name)
    {
      return String.Format("<tr><td><input type=\"checkbox\" value=\"{0}\" checked name=\"r\"></td><td>{1}\n</td></tr>\n", value, name);
    }

    // Serves the page once at the site's path on a free local port and points SITE_URL at it.
    private static HttpListener Serve(string page)
    {
      // Port 0 lets the system pick a free port, and stopping the probe frees it for HttpListener.
      var probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      var url = String.Format("http://127.0.0.1:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
      probe.Stop();
      var listener = new HttpListener();
      listener.Prefixes.Add(url);
      listener.Start();
      // Only one request is answered, and any path but the selex.php one gets 404.
      listener.GetContextAsync().ContinueWith(task =>
      {
        var body = Encoding.UTF8.GetBytes(page);
        var response = task.Result.Response;
        response.StatusCode = task.Result.Request.Url.AbsolutePath == "/site/popup/selex.php" ? 200 : 404;
        response.ContentType = "text/html; charset=utf-8";
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
      });
      Environment.SetEnvironmentVariable("SITE_URL", url);
      return listener;
    }
  }
}

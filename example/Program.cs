using System;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;
using log4net.Config;
using Newtonsoft.Json;
using PasswordExposureTest.Branding;
using PasswordExposureTest.CallHome;
using PasswordExposureTest.CallHome.Models;
using PasswordExposureTest.CallHome.Repositories;
using PasswordExposureTest.Core;
using PasswordExposureTest.Models;
using PasswordExposureTest.SummaryReport;
using PasswordExposureTest.SummaryReport.Repositories;

namespace PasswordExposureTest.Example
{
    /// <summary>
    /// Uses the parts as their host would. Arguments: the call home settings file, a scan results file, domains.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            BasicConfigurator.Configure();

            Console.WriteLine($"Product: {ProductDetails.Instance.Publisher} {ProductDetails.Instance.ProductName} {ProductDetails.Instance.GetProductVersion()}");
            ProductDirectories directories = ProductDirectories.Instance;
            Console.WriteLine($"Folders: data '{directories.GetDataDir()}', debug logs '{directories.GetDebugLogsDir()}', " +
                $"dictionaries '{directories.GetDictionariesDir()}', general '{directories.GetGeneralDir()}'");

            var manager = new CallHomeManager(new CallHomeRepository(args[0]).Load());
            manager.CommunicationError += (sender, error) => Console.WriteLine($"Communication error: {error.Message}");
            Console.WriteLine($"Licence valid: {manager.ValidateLicense()}");

            var scan = JsonConvert.DeserializeObject<ScanResults>(File.ReadAllText(args[1]));
            var report = new ScanReportModel { AccountsCount = scan.AccountsCount, Time = scan.ScanEndTime.ToString("yyyy-MM-dd HH:mm:ss") };
            Console.WriteLine($"Report accepted: {manager.SendReport(report)}");

            string[] domains = args.Skip(2).ToArray();
            foreach (object reply in manager.GetBreachInformation(domains) ?? new object[0])
            {
                var data = new ExposedData(reply);
                foreach (var entry in data.ExposedDataEntries)
                {
                    var breach = entry.Value.Item2 == null ? null : data.GetBreachDescriptionAndTimeStamp(entry.Value.Item2);
                    Console.WriteLine($"Identity {entry.Key}: {entry.Value.Item1}" +
                        (breach == null ? string.Empty : $"; latest breach {breach.Item1:yyyy-MM-dd}: {breach.Item2}"));
                }
            }

            Console.WriteLine($"EEC analysis: {manager.GetEECData(domains[0])}");

            XtraReport summary = new SummaryReportGenerator(new RepositorySummaryReport(scan)).Execute();
            foreach (XRControl control in summary.Bands.SelectMany(band => band.Controls))
            {
                if (control is XRChart chart)
                {
                    chart.Legend.CustomItems.ForEach(item => Console.WriteLine($"{chart.Name}: {item.Text}"));
                }
                else
                {
                    Console.WriteLine($"{control.Name}: {control.Text}");
                }
            }

            Console.WriteLine($"Licence removed: {manager.RemoveLicense()}");
        }
    }
}

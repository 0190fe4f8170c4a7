using System.Collections.Generic;
using PasswordExposureTest.SummaryReport.Models;
using PasswordExposureTest.Models;

namespace PasswordExposureTest.SummaryReport.Repositories
{
    /// <summary>
    /// Supplies the summary report's data source, built from a single set of scan results.
    /// </summary>
    public class RepositorySummaryReport : IRepositorySummaryReport
    {
        private readonly ScanResults scanResults;

        public RepositorySummaryReport(ScanResults scanResults)
        {
            this.scanResults = scanResults;
        }

        /// <summary>
        /// Returns a one-element list, so the report binds to exactly one summary row per scan.
        /// </summary>
        public IList<SummaryReportModel> GetDataSource()
        {
            return new List<SummaryReportModel>
            {
                new SummaryReportModel(scanResults)
            };
        }
    }
}

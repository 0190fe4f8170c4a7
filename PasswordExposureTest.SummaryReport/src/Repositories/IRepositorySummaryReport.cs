using System.Collections.Generic;
using PasswordExposureTest.SummaryReport.Models;

namespace PasswordExposureTest.SummaryReport.Repositories
{
    /// <summary>
    /// Contract defines methods for retrieving data source for Summary Report.
    /// </summary>
    public interface IRepositorySummaryReport
    {
        /// <summary>
        /// Get data source for Summary Report.
        /// </summary>
        IList<SummaryReportModel> GetDataSource();
    }
}

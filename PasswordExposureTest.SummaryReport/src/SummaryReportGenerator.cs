/*
 * Builds a ScanSummaryReport bound to data from the injected repository and renders its pages
 * before returning it.
 */
using PasswordExposureTest.SummaryReport.Repositories;
using DevExpress.XtraReports.UI;
namespace PasswordExposureTest.SummaryReport
{
    public class SummaryReportGenerator
    {
        #region Fields
        private readonly IRepositorySummaryReport repository;
        #endregion
        #region Constructors
        public SummaryReportGenerator(IRepositorySummaryReport repository)
        {
            this.repository = repository;
        }
        #endregion
        #region Methods
        public XtraReport Execute()
        {
            // Each call queries the repository again and creates a new report instance.
            XtraReport report = new ScanSummaryReport()
            {
                DataSource = repository.GetDataSource(),
            };
            // Generating the document here means the caller receives a report with pages already
            // built.
            report.CreateDocument();
            return report;
        }
        #endregion      
    }
}

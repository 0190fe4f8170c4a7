using PasswordExposureTest.CallHome.Models;

namespace PasswordExposureTest.CallHome
{
    /// <summary>
    /// Interface for the home call handler
    /// </summary>
    public interface ICallHomeManager
    {
        /// <summary>
        /// Validate a license with the call home server
        /// </summary>
        /// <returns>true if the license is valid</returns>
        bool ValidateLicense();

        /// <summary>
        /// Send a scan report to the call home server
        /// </summary>
        /// <param name="report">The report to send</param>
        /// <returns>true if successful</returns>
        bool SendReport(ScanReportModel report);

        /// <summary>
        /// Remove a license from the call home server
        /// </summary>
        /// <returns>true if successful</returns>
        bool RemoveLicense();
    }
}

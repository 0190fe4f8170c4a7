using Newtonsoft.Json;

namespace PasswordExposureTest.CallHome.Models
{
    /// <summary>
    /// Model to send the scan report to the server
    /// </summary>
    public class ScanReportModel
    {
        /// <summary>
        /// Gets or sets the total scanned accounts
        /// </summary>
        [JsonProperty(PropertyName = "scanned")]
        public int AccountsCount { get; set; }

        /// <summary>
        /// Gets or sets the time for the report. Format: yyyy-MM-dd HH:mm:ss
        /// </summary>
        [JsonProperty(PropertyName = "time")]
        public string Time { get; set; }

        /// <summary>
        /// Gets or sets the license key
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}

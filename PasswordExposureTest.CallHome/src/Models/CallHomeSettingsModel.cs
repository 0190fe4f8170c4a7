/*
 * Settings deserialized from XML that give CallHomeManager its server hosts and the license key it
 * sends on login, reports and removal.
 */
using System.Xml.Serialization;

namespace PasswordExposureTest.CallHome.Models
{
    /// <summary>
    /// Model for the settings
    /// </summary>
    [XmlType("settings")]
    public class CallHomeSettingsModel
    {
        /// <summary>
        /// Host name only, since BuildUri adds the scheme and path.
        /// </summary>
        [XmlElement("url")]
        public string Url { get; set; }

        [XmlElement("bpturl")]
        public string BptUrl { get; set; }

        /// <summary>
        /// GetEECData trims trailing slashes and prepends https.
        /// </summary>
        [XmlElement("eecurl")]
        public string EecUrl { get; set; }

        [XmlElement("license")]
        public LicenseModel License { get; set; }
    }
}

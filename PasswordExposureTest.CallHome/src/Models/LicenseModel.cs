using Newtonsoft.Json;
using System.Xml.Serialization;

namespace PasswordExposureTest.CallHome.Models
{
    /// <summary>
    /// The license key model
    /// </summary>
    [XmlType("license")]
    public class LicenseModel
    {
        /// <summary>
        /// Gets or sets the license key
        /// </summary>
        [JsonProperty(PropertyName = "license_key")]
        [XmlElement("key")]
        public string Key { get; set; }
    }
}

using System.IO;
using System.Xml.Serialization;
using PasswordExposureTest.CallHome.Models;

namespace PasswordExposureTest.CallHome.Repositories
{
    /// <summary>
    /// Keeps the call home settings as XML in one file
    /// </summary>
    public class CallHomeRepository : ICallHomeRepository
    {
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(CallHomeSettingsModel));
        private readonly string filePath;

        /// <param name="filePath">The settings file</param>
        public CallHomeRepository(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// Load the call home settings
        /// </summary>
        /// <returns>The call home settings file</returns>
        public CallHomeSettingsModel Load()
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return (CallHomeSettingsModel)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Save the call home license
        /// </summary>
        /// <param name="license">The license key</param>
        public void Save(CallHomeSettingsModel license)
        {
            using (FileStream stream = File.Create(filePath))
            {
                serializer.Serialize(stream, license);
            }
        }
    }
}

using PasswordExposureTest.CallHome.Models;

namespace PasswordExposureTest.CallHome.Repositories
{
    /// <summary>
    /// Interface for the call home license repository
    /// </summary>
    public interface ICallHomeRepository
    {
        /// <summary>
        /// Load the call home settings
        /// </summary>
        /// <returns>The call home settings file</returns>
        CallHomeSettingsModel Load();

        /// <summary>
        /// Save the call home license
        /// </summary>
        /// <param name="license">The license key</param>
        void Save(CallHomeSettingsModel license);
    }
}

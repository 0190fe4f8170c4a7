/*
 * Contract for locating the data directory and the debug-log and dictionary folders beneath it.
 */
namespace PasswordExposureTest.Branding
{
    public interface IProductDirectories
    {

        string GetDataDir();
        string GetDebugLogsDir();
        string GetDictionariesDir();
    }
}

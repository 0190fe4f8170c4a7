namespace PasswordExposureTest.Branding
{
    /// <summary>
    /// This class is used to read the branding product directory.
    /// </summary>
    public class ProductDirectories : IProductDirectories
    {
        private static ProductDirectories instance = null;


        private readonly string regKeyPathx86 = @"\SOFTWARE\QuadaVia\Password Exposure Test";
        /// <summary>
        /// Second location, tried only when the first key does not exist.
        /// </summary>
        private readonly string regKeyPathx64 = @"\SOFTWARE\WOW6432Node\QuadaVia\Password Exposure Test";

        private ProductDirectories()
        {
        }

        /// <summary>
        /// Created on first access, then reused.
        /// </summary>
        public static ProductDirectories Instance => instance ?? (instance = new ProductDirectories());

        /// <summary>
        /// This function is used to get the data directory from the registry
        /// </summary>
        public string GetDataDir()
        {
            // The second key is read only when the first key is missing entirely; if the first key
            // exists without DataDir, the empty default is returned instead.
            object dataDir = Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.LocalMachine + regKeyPathx86, "DataDir", string.Empty) ??
                             Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.LocalMachine + regKeyPathx64, "DataDir", string.Empty);
            return dataDir?.ToString();
        }

        /// <summary>
        /// This function is used to get the debug logs directory from the registry
        /// </summary>
        public string GetDebugLogsDir()
        {
            // A null or empty data directory gives an empty string rather than a bare subfolder
            // name; e.g. C:\Data gives C:\Data\DebugLogs\.
            string dataDir = GetDataDir();
            if (!string.IsNullOrEmpty(dataDir))
            {
                return dataDir + @"\DebugLogs\";
            }
            return string.Empty;
        }

        /// <summary>
        /// This function is used to get the dictionaries directory from the registry
        /// </summary>
        public string GetDictionariesDir()
        {
            string dataDir = GetDataDir();
            if (!string.IsNullOrEmpty(dataDir))
            {
                return dataDir + @"\Dictionaries\";
            }
            return string.Empty;
        }

        /// <summary>
        /// This function is used to get the general directory from the registry
        /// </summary>
        public string GetGeneralDir()
        {
            string dataDir = GetDataDir();
            if (!string.IsNullOrEmpty(dataDir))
            {
                return dataDir + @"\General\";
            }
            return string.Empty;
        }
    }
}

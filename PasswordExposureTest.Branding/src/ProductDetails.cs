namespace PasswordExposureTest.Branding
{
    /// <summary>
    /// This class is used to read the branding product information.
    /// </summary>
    public class ProductDetails : IProductDetails
    {
        /// <summary>
        /// Appended to the LocalMachine key's name, giving
        /// HKEY_LOCAL_MACHINE\SOFTWARE\QuadaVia\Password Exposure Test.
        /// </summary>
        public const string RegistryKeyPath = @"\SOFTWARE\QuadaVia\Password Exposure Test";
        private static ProductDetails instance = null;
        private ProductDetails()
        {
        }

        /// <summary>
        /// Created on first access; the same instance is returned afterwards.
        /// </summary>
        public static ProductDetails Instance => instance ?? (instance = new ProductDetails());

        /// <summary>
        /// This function is used to get the product name from the registry
        /// </summary>
        public string ProductName => GetProductName();

        /// <summary>
        /// This function is used to get the publisher from the registry
        /// </summary>
        public string Publisher => GetPublisher();

        /// <summary>
        /// This function is used to get the publisher from the registry
        /// </summary>
        public string GetPublisher()
        {
            // GetValue gives null when the key is absent and the empty default when the value is
            // absent; both fall back to the built-in name.
            string publisher = (Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.LocalMachine + RegistryKeyPath, "Publisher", string.Empty))?.ToString();
            if (!string.IsNullOrEmpty(publisher)) return publisher;
            return "QuadaVia";
        }

        /// <summary>
        /// This function is used to get the product name from the registry
        /// </summary>
        public string GetProductName()
        {
            string productName = (Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.LocalMachine + RegistryKeyPath, "Product", string.Empty))?.ToString();
            if (!string.IsNullOrEmpty(productName)) return productName;
            return "Password Exposure Test";
        }

        /// <summary>
        /// This function is used to get the product version ex: 24.21.2.3 from the registry
        /// </summary>
        public string GetProductVersion()
        {
            // There is no fallback here: null when the key is absent, empty when the Version value
            // is absent.
            return (Microsoft.Win32.Registry.GetValue(Microsoft.Win32.Registry.LocalMachine + RegistryKeyPath, "Version", string.Empty))?.ToString();
        }
    }
}

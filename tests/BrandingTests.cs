using Microsoft.Win32;
using PasswordExposureTest.Branding;
using Xunit;

namespace PasswordExposureTest.Tests
{
    public class BrandingTests
    {
        private static readonly string KeyPath = ProductDetails.RegistryKeyPath.TrimStart('\\');

        [Fact]
        public void ProductDetailsReadsTheKeyAndFallsBackToBuiltInNames()
        {
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            string builtInPublisher = ProductDetails.Instance.Publisher;
            string builtInProduct = ProductDetails.Instance.ProductName;
            Assert.False(string.IsNullOrEmpty(builtInPublisher));
            Assert.False(string.IsNullOrEmpty(builtInProduct));
            Assert.True(string.IsNullOrEmpty(ProductDetails.Instance.GetProductVersion()));
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
                {
                    key.SetValue("Publisher", "Test Publisher");
                    key.SetValue("Product", "Test Product");
                    key.SetValue("Version", "24.21.2.3");
                }
                Assert.Equal("Test Publisher", ProductDetails.Instance.GetPublisher());
                Assert.Equal("Test Product", ProductDetails.Instance.GetProductName());
                Assert.Equal("24.21.2.3", ProductDetails.Instance.GetProductVersion());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            }
        }

        [Fact]
        public void ProductDirectoriesAreBuiltOnTheStoredDataDir()
        {
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            Assert.Equal(string.Empty, ProductDirectories.Instance.GetDebugLogsDir());
            Assert.Equal(string.Empty, ProductDirectories.Instance.GetDictionariesDir());
            Assert.Equal(string.Empty, ProductDirectories.Instance.GetGeneralDir());
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
                {
                    key.SetValue("DataDir", @"C:\Data");
                }
                Assert.Equal(@"C:\Data", ProductDirectories.Instance.GetDataDir());
                Assert.Equal(@"C:\Data\DebugLogs\", ProductDirectories.Instance.GetDebugLogsDir());
                Assert.Equal(@"C:\Data\Dictionaries\", ProductDirectories.Instance.GetDictionariesDir());
                Assert.Equal(@"C:\Data\General\", ProductDirectories.Instance.GetGeneralDir());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            }
        }
    }
}

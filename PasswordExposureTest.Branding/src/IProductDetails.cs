/*
 * Contract for reading the product's publisher, name and version as strings.
 */
namespace PasswordExposureTest.Branding
{
    public interface IProductDetails
    {
        string GetPublisher();
        string GetProductName();
        string GetProductVersion();
    }
}

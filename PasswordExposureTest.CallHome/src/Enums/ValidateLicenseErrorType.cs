namespace PasswordExposureTest.CallHome.Enums
{
    /// <summary>
    /// Error types for a validate license operation
    /// </summary>
    public enum ValidateLicenseErrorType
    {
        /// <summary>
        /// No error
        /// </summary>
        None,

        /// <summary>
        /// The license is valid
        /// </summary>
        Valid,

        /// <summary>
        /// The license is invalid
        /// </summary>
        Invalid,

        /// <summary>
        /// General operation error
        /// </summary>
        Error
    }
}

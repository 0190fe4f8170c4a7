namespace PasswordExposureTest.Models
{
    /// <summary>
    /// The weaknesses found for one scanned account.
    /// </summary>
    public class AccountInfo
    {
        public bool HasWeakPassword { get; set; }

        public bool HasNonUniquePassword { get; set; }

        public bool HasEmptyPassword { get; set; }

        public bool HasClearTextPassword { get; set; }

        public bool PasswordNeverExpires { get; set; }

        public bool PasswordNotRequired { get; set; }

        public bool HasLMHash { get; set; }

        public bool AESKeysMissing { get; set; }

        public bool DesEncryptionOnly { get; set; }

        public bool PreAuthNotRequired { get; set; }

        public bool HasBreachedPassword { get; set; }

        public bool HasPasswordInformationExposed { get; set; }
    }
}

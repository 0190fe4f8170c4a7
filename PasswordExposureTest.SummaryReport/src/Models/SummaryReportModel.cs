using System;
using System.Collections.Generic;
using PasswordExposureTest.Models;

namespace PasswordExposureTest.SummaryReport.Models
{
    /// <summary>
    /// Exposes scan results as flat properties the report binds to; a null scan yields defaults
    /// instead of throwing.
    /// </summary>
    public class SummaryReportModel
    {
        private ScanResults scanResults;

        public SummaryReportModel(ScanResults scanResults)
        {
            this.scanResults = scanResults;
        }

        public ScanResults ScanResults { get { return this.scanResults; } }

        /// <summary>
        /// With no scan results, DateTime.MinValue stands in, so the report shows that value rather
        /// than failing.
        /// </summary>
        public DateTime ScanDateTime { get { return (ScanResults?.ScanEndTime ?? DateTime.MinValue); } }

        public string DomainName { get { return (ScanResults?.DomainName); } }

        public int AccountsCount { get { return (ScanResults?.AccountsCount ?? 0); } }

        public int WeaknessesCount { get { return (ScanResults?.VulnerabilitiesCount ?? 0); } }

        /// <summary>
        /// Each list property runs a fresh FindAll on every read, so the report gets a new list
        /// each time. A null scan gives null, but a null Accounts list throws.
        /// </summary>
        public List<AccountInfo> AccountsWithWeakPassword { get { return ScanResults?.Accounts.FindAll(p => p.HasWeakPassword); } }

        public List<AccountInfo> AccountsWithNonUniquePassword { get { return ScanResults?.Accounts.FindAll(p => p.HasNonUniquePassword); } }

        public List<AccountInfo> AccountsWithEmptyPassword { get { return ScanResults?.Accounts.FindAll(p => p.HasEmptyPassword); } }

        public List<AccountInfo> AccountsWithClearTextPassword { get { return ScanResults?.Accounts.FindAll(p => p.HasClearTextPassword); } }

        public List<AccountInfo> AccountsWithPasswordNeverExpire { get { return ScanResults?.Accounts.FindAll(p => p.PasswordNeverExpires); } }

        public List<AccountInfo> AccountsWithPasswordNotRequired { get { return ScanResults?.Accounts.FindAll(p => p.PasswordNotRequired); } }

        public List<AccountInfo> AccountsWithLmHash { get { return ScanResults?.Accounts.FindAll(p => p.HasLMHash); } }

        public List<AccountInfo> AccountsWithAESKeysMissing { get { return ScanResults?.Accounts.FindAll(p => p.AESKeysMissing); } }

        public List<AccountInfo> AccountsWithDesEncryptionOnly { get { return ScanResults?.Accounts.FindAll(p => p.DesEncryptionOnly); } }

        /// <summary>
        /// Lists accounts whose PreAuthNotRequired flag is set.
        /// </summary>
        public List<AccountInfo> AccountsWithPreAuthenticationMissing { get { return ScanResults?.Accounts.FindAll(p => p.PreAuthNotRequired); } }

        public List<AccountInfo> AccountsWithBreachedPasswords { get { return ScanResults?.Accounts.FindAll(p => p.HasBreachedPassword); } }

        public List<AccountInfo> AccountsWithExposedPasswords { get { return ScanResults?.Accounts.FindAll(p => p.HasPasswordInformationExposed); } }
    }
}

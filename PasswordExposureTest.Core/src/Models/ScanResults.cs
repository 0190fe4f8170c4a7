using System;
using System.Collections.Generic;

namespace PasswordExposureTest.Models
{
    /// <summary>
    /// The results of one scan of a domain.
    /// </summary>
    public class ScanResults
    {
        public DateTime ScanEndTime { get; set; }

        public string DomainName { get; set; }

        public int AccountsCount { get; set; }

        public int VulnerabilitiesCount { get; set; }

        public List<AccountInfo> Accounts { get; set; }
    }
}

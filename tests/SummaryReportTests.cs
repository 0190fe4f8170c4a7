using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using PasswordExposureTest.Models;
using PasswordExposureTest.SummaryReport;
using PasswordExposureTest.SummaryReport.Repositories;
using Xunit;

namespace PasswordExposureTest.Tests
{
    public class SummaryReportTests
    {
        [Fact]
        public void ReportShowsTheScanFiguresAndEachWeaknessTypesCount()
        {
            // Account n has the first n weaknesses, so the weakness types have twelve different counts.
            var weaknesses = new Action<AccountInfo>[]
            {
                a => a.HasWeakPassword = true, a => a.HasNonUniquePassword = true, a => a.HasEmptyPassword = true,
                a => a.HasClearTextPassword = true, a => a.PasswordNeverExpires = true, a => a.PasswordNotRequired = true,
                a => a.HasLMHash = true, a => a.AESKeysMissing = true, a => a.DesEncryptionOnly = true,
                a => a.PreAuthNotRequired = true, a => a.HasBreachedPassword = true, a => a.HasPasswordInformationExposed = true,
            };
            List<AccountInfo> accounts = Enumerable.Range(1, 12).Select(n =>
            {
                var account = new AccountInfo();
                foreach (var weakness in weaknesses.Take(n)) weakness(account);
                return account;
            }).ToList();
            var scan = new ScanResults { DomainName = "example.test", AccountsCount = 20, VulnerabilitiesCount = 78, ScanEndTime = new DateTime(2026, 12, 1, 8, 30, 0), Accounts = accounts };

            XtraReport report = new SummaryReportGenerator(new RepositorySummaryReport(scan)).Execute();

            Dictionary<string, XRControl> controls = report.Bands.SelectMany(b => b.Controls).ToDictionary(c => c.Name);
            Assert.Equal(new[] { "example.test", scan.ScanEndTime.ToString(), "20", "78" },
                new[] { "labelDomainName", "labelScanDateTime", "labelAccountsCount", "labelWeaknessesCount" }.Select(n => controls[n].Text));
            Assert.Equal(new[]
            {
                "WEAK PASSWORD : 12", "NON-UNIQUE PASSWORD : 11", "EMPTY PASSWORD : 10", "CLEAR-TEXT PASSWORDS : 9",
                "PASSWORD DOES NOT EXPIRE : 8", "PASSWORD NOT REQUIRED : 7", "LM Hashes : 6", "AES Keys Missing : 5",
                "KERBEROS DES-ONLY ENCRYPTION : 4", "KERBEROS PRE-AUTHENTICATION IS MISSING : 3", "BREACHED PASSWORD : 2", "EXPOSED PASSWORD : 1",
            }, ((XRChart)controls["chartWeaknessTypes"]).Legend.CustomItems.Select(i => i.Text));
            Assert.Equal(new[] { "WEAK PASSWORD : 12", "NON-WEAK PASSWORD : 8" },
                ((XRChart)controls["chartWeakPassword"]).Legend.CustomItems.Select(i => i.Text));
            Assert.Equal(12, ((XRChart)controls["chartWeaknessTypes"]).Series[0].Points.Select(p => p.Color).Distinct().Count());
        }
    }
}

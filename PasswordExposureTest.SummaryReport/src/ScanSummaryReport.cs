using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using PasswordExposureTest.Models;
using PasswordExposureTest.SummaryReport.Models;
using PasswordExposureTest.SummaryReport.Properties;

namespace PasswordExposureTest.SummaryReport
{
    /// <summary>
    /// The scan summary report: the figures of each SummaryReportModel row, the distribution of accounts by
    /// weakness type, and weak against non-weak passwords.
    /// </summary>
    public partial class ScanSummaryReport : XtraReport
    {
        public ScanSummaryReport()
        {
            InitializeComponent();
        }

        private void ScanSummaryReport_BeforePrint(object sender, PrintEventArgs e)
        {
            var model = (SummaryReportModel)GetCurrentRow();
            labelDomainName.Text = model.DomainName;
            labelScanDateTime.Text = model.ScanDateTime.ToString();
            labelAccountsCount.Text = model.AccountsCount.ToString();
            labelWeaknessesCount.Text = model.WeaknessesCount.ToString();

            var weaknessTypes = new List<DistributionChartByWeaknessTypeModel>
            {
                WeaknessType(Resources.IDS_WeakPassword, InternalSettings.IDS_ChartWeaknessType_WeakPasswordColor, model.AccountsWithWeakPassword),
                WeaknessType(Resources.IDS_NonUniquePassword, InternalSettings.IDS_ChartWeaknessType_NonUniquePasswordColor, model.AccountsWithNonUniquePassword),
                WeaknessType(Resources.IDS_EmptyPassword, InternalSettings.IDS_ChartWeaknessType_EmptyPasswordColor, model.AccountsWithEmptyPassword),
                WeaknessType(Resources.IDS_ClearTextPassword, InternalSettings.IDS_ChartWeaknessType_ClearPasswordColor, model.AccountsWithClearTextPassword),
                WeaknessType(Resources.IDS_PasswordNeverExpires, InternalSettings.IDS_ChartWeaknessType_PasswordNeverExpiresColor, model.AccountsWithPasswordNeverExpire),
                WeaknessType(Resources.IDS_PasswordNotRequired, InternalSettings.IDS_ChartWeaknessType_PasswordNotRequiredColor, model.AccountsWithPasswordNotRequired),
                WeaknessType(Resources.IDS_LMHashes, InternalSettings.IDS_ChartWeaknessType_LMHashColor, model.AccountsWithLmHash),
                WeaknessType(Resources.IDS_AESKeysMissing, InternalSettings.IDS_ChartWeaknessType_AESKeysMissingColor, model.AccountsWithAESKeysMissing),
                WeaknessType(Resources.IDS_KerberosDESOnly, InternalSettings.IDS_ChartWeaknessType_DESEncryptionOnlyColor, model.AccountsWithDesEncryptionOnly),
                WeaknessType(Resources.IDS_KerberosPreAuthenticationMissing, InternalSettings.IDS_ChartWeaknessType_PreAuthNotRequiredColor, model.AccountsWithPreAuthenticationMissing),
                WeaknessType(Resources.IDS_BreachedPassword, InternalSettings.IDS_ChartWeaknessType_BreachedPasswordColor, model.AccountsWithBreachedPasswords),
                WeaknessType(Resources.IDS_ExposedPassword, InternalSettings.IDS_ChartWeaknessType_ExposedPasswordColor, model.AccountsWithExposedPasswords),
            };
            ReportUtils.FillPieChart(chartWeaknessTypes, weaknessTypes.ConvertAll(t => Tuple.Create(t.Caption, t.Value, t.Color)));

            int weak = model.AccountsWithWeakPassword.Count;
            ReportUtils.FillPieChart(chartWeakPassword, new List<Tuple<string, int, string>>
            {
                Tuple.Create(Resources.IDS_WeakPassword, weak, InternalSettings.IDS_ChartWeakPassword_WeakPasswordColor),
                Tuple.Create(Resources.IDS_NonWeakPassword, model.AccountsCount - weak, InternalSettings.IDS_ChartWeakPassword_StrongPasswordColor),
            });
        }

        private static DistributionChartByWeaknessTypeModel WeaknessType(string caption, string color, List<AccountInfo> accounts)
        {
            return new DistributionChartByWeaknessTypeModel { Caption = caption, Color = color, Value = accounts.Count };
        }
    }
}

namespace PasswordExposureTest.SummaryReport
{
    partial class ScanSummaryReport
    {
        #region Designer generated code

        /// <summary>
        /// Makes the report's bands and controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.labelDomainName = new DevExpress.XtraReports.UI.XRLabel();
            this.labelScanDateTime = new DevExpress.XtraReports.UI.XRLabel();
            this.labelAccountsCount = new DevExpress.XtraReports.UI.XRLabel();
            this.labelWeaknessesCount = new DevExpress.XtraReports.UI.XRLabel();
            this.chartWeaknessTypes = new DevExpress.XtraReports.UI.XRChart();
            this.chartWeakPassword = new DevExpress.XtraReports.UI.XRChart();
            // 
            // labelDomainName
            // 
            this.labelDomainName.Name = "labelDomainName";
            // 
            // labelScanDateTime
            // 
            this.labelScanDateTime.Name = "labelScanDateTime";
            // 
            // labelAccountsCount
            // 
            this.labelAccountsCount.Name = "labelAccountsCount";
            // 
            // labelWeaknessesCount
            // 
            this.labelWeaknessesCount.Name = "labelWeaknessesCount";
            // 
            // chartWeaknessTypes
            // 
            this.chartWeaknessTypes.Name = "chartWeaknessTypes";
            this.chartWeaknessTypes.Series.Add(new DevExpress.XtraCharts.Series());
            // 
            // chartWeakPassword
            // 
            this.chartWeakPassword.Name = "chartWeakPassword";
            this.chartWeakPassword.Series.Add(new DevExpress.XtraCharts.Series());
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelDomainName,
            this.labelScanDateTime,
            this.labelAccountsCount,
            this.labelWeaknessesCount,
            this.chartWeaknessTypes,
            this.chartWeakPassword});
            this.Detail.Name = "Detail";
            // 
            // ScanSummaryReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail});
            this.Name = "ScanSummaryReport";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ScanSummaryReport_BeforePrint);
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel labelDomainName;
        private DevExpress.XtraReports.UI.XRLabel labelScanDateTime;
        private DevExpress.XtraReports.UI.XRLabel labelAccountsCount;
        private DevExpress.XtraReports.UI.XRLabel labelWeaknessesCount;
        private DevExpress.XtraReports.UI.XRChart chartWeaknessTypes;
        private DevExpress.XtraReports.UI.XRChart chartWeakPassword;
    }
}

namespace PasswordExposureTest.SummaryReport.Models
{
    /// <summary>
    /// One slice of a weakness-type distribution chart: label, color and count.
    /// </summary>
    public class DistributionChartByWeaknessTypeModel
    {
        public string Caption { get; set; }

        public string Color { get; set; }

        public int Value { get; set; }
    }
}

/*
 * Fills a chart's first series with one pie point and one matching custom legend entry per tuple
 * of caption, count and HTML color. FillPieChart clears both collections before adding through
 * AddPiePoint, so a refill replaces earlier data.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraReports.UI;

using System.Drawing;
using DevExpress.XtraCharts;

namespace PasswordExposureTest.SummaryReport
{
    public static class ReportUtils
    {
        public static void FillPieChart(XRChart chart, List<Tuple<String, int, String>> points)
        {
            chart.Series[0].Points.Clear();
            chart.Legend.CustomItems.Clear();

            foreach (var p in points)
                AddPiePoint(chart, p.Item1, p.Item2, p.Item3);
        }

        public static void AddPiePoint(XRChart chart, string caption, int value, string color)
        {
            chart.Series[0].Points.Add(new SeriesPoint(caption, new object[] { value.ToString() }));
            // Colors the point just added, which is the last one, so this must follow the Add.
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorTranslator.FromHtml(color);
            // Legend text reads like "Weak : 3".
            chart.Legend.CustomItems.Add(new CustomLegendItem { Text = string.Format("{0} : {1}", caption, value), MarkerColor = ColorTranslator.FromHtml(color) });
        }
    }
}

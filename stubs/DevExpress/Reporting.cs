// Plain stand-in for the DevExpress XtraReports/XtraCharts reporting engine, which no package registry here
// serves. It is not the engine: it holds only the types and members that ReportUtils and ScanSummaryReport use,
// and it draws, lays out and prints nothing. CreateDocument does only what the report's own code needs to run:
// for each row of the data source it makes that row the current row and raises BeforePrint.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraCharts;

namespace DevExpress.XtraReports.UI
{
    public class XRControl
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class XRLabel : XRControl
    {
    }

    public class XRChart : XRControl
    {
        public List<Series> Series { get; } = new List<Series>();

        public Legend Legend { get; } = new Legend();
    }

    public class Band : XRControl
    {
        public List<XRControl> Controls { get; } = new List<XRControl>();
    }

    public class DetailBand : Band
    {
    }

    public class XtraReport : XRControl
    {
        private object currentRow;

        public object DataSource { get; set; }

        public List<Band> Bands { get; } = new List<Band>();

        public event PrintEventHandler BeforePrint;

        public object GetCurrentRow()
        {
            return currentRow;
        }

        public void CreateDocument()
        {
            foreach (object row in (IEnumerable)DataSource)
            {
                currentRow = row;
                BeforePrint?.Invoke(this, new PrintEventArgs());
            }
        }
    }
}

namespace DevExpress.XtraCharts
{
    public class Series
    {
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, object[] values)
        {
            Argument = argument;
            Values = values;
        }

        public string Argument { get; }

        public object[] Values { get; }

        public Color Color { get; set; }
    }

    public class Legend
    {
        public List<CustomLegendItem> CustomItems { get; } = new List<CustomLegendItem>();
    }

    public class CustomLegendItem
    {
        public string Text { get; set; }

        public Color MarkerColor { get; set; }
    }
}

// Stand-in for Iocomp's commercial plot controls, which cannot be had here. It holds what the
// program sets and reads back, and a Plot draws its visible traces as lines over the range of its
// first X and Y axes, which move on with the newest point. Everything else (cursors, data views,
// toolbar commands, themes) is only stored. Only the types and members the program uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Iocomp.Classes;

namespace Iocomp.Types
{
    public enum TextFormatDoubleStyle { Number, DateTime }

    public enum PlotToolBarCommandStyle
    {
        None, DateTimeSelectPanel, Trace, Scroll, ZoomIn, ZoomOut, LastYears, LastWeeks, Last24Hrs,
        PrintPreview, ExportData, Options,
    }
}

namespace Iocomp.Classes
{
    public class PlotObject
    {
        public string Name { get; set; }
        public string TitleText { get; set; }
    }

    /// <summary>One trace: its points, at most RingBufferCount of them, the oldest dropped first.</summary>
    public class PlotChannelTrace : PlotObject
    {
        internal readonly List<KeyValuePair<double, double>> Points = new List<KeyValuePair<double, double>>();
        internal Iocomp.Instrumentation.Plotting.Plot Plot;
        int ringBufferCount = 10000;

        public Color Color { get; set; }
        public bool Visible { get; set; } = true;

        public int RingBufferCount
        {
            get { return ringBufferCount; }
            set { ringBufferCount = value; Trim(); }
        }

        public int Count { get { return Points.Count; } }

        /// <summary>The X value (an OLE Automation date) of the point at index.</summary>
        public double DataX(int index)
        {
            return Points[index].Key;
        }

        public double DataY(int index)
        {
            return Points[index].Value;
        }

        /// <summary>
        /// Adds a point and repaints the plot the trace was added to; a point past the end of the
        /// plot's X range moves the range on, so that the point is at its right edge.
        /// </summary>
        public void AddXY(DateTime x, double y)
        {
            Points.Add(new KeyValuePair<double, double>(x.ToOADate(), y));
            Trim();
            if (Plot == null) return;
            PlotScaleRange range = Plot.XAxes[0].ScaleRange;
            if (x.ToOADate() > range.Min + range.Span)
                range.Min = x.ToOADate() - range.Span;
            Plot.Invalidate();
        }

        void Trim()
        {
            if (Points.Count > ringBufferCount)
                Points.RemoveRange(0, Points.Count - ringBufferCount);
        }
    }

    public class PlotChannelCollection
    {
        readonly List<PlotChannelTrace> traces = new List<PlotChannelTrace>();
        internal Iocomp.Instrumentation.Plotting.Plot Owner;

        public PlotChannelCollection Trace { get { return this; } }

        public PlotChannelTrace this[int index] { get { return traces[index]; } }

        public void Add(PlotChannelTrace trace)
        {
            traces.Add(trace);
            trace.Plot = Owner;
            Owner.Invalidate();
        }

        public void Clear()
        {
            traces.Clear();
            Owner.Invalidate();
        }

        internal IEnumerable<PlotChannelTrace> All { get { return traces; } }
    }

    public class PlotScaleRange
    {
        public double Min { get; set; }
        public double Span { get; set; } = 100;
    }

    public class PlotTextFormatting
    {
        public string DateTimeFormat { get; set; }
        public Iocomp.Types.TextFormatDoubleStyle Style { get; set; }
    }

    public class PlotScaleDisplay
    {
        public PlotTextFormatting TextFormatting { get; } = new PlotTextFormatting();
    }

    public class PlotTitle
    {
        public string Text { get; set; }
    }

    public class PlotAxis : PlotObject
    {
        public Color Color { get; set; }
        public int DockOrder { get; set; }
        public bool ControlKeyToggleEnabled { get; set; }
        public PlotScaleRange ScaleRange { get; } = new PlotScaleRange();
        public PlotScaleDisplay ScaleDisplay { get; } = new PlotScaleDisplay();
        public PlotTitle Title { get; } = new PlotTitle();

        public double Span
        {
            get { return ScaleRange.Span; }
            set { ScaleRange.Span = value; }
        }
    }

    public class PlotXAxis : PlotAxis
    {
    }

    public class PlotYAxis : PlotAxis
    {
    }

    public class PlotPen
    {
        public Color Color { get; set; }
    }

    public class PlotFill
    {
        public PlotPen Pen { get; } = new PlotPen();
    }

    public class PlotHint
    {
        public PlotFill Fill { get; } = new PlotFill();
    }

    public class PlotDataCursorXY : PlotObject
    {
        public PlotHint Hint { get; } = new PlotHint();
    }

    public class PlotDataView : PlotObject
    {
    }

    public class PlotBackground
    {
        public Color HatchForeColor { get; set; }
    }

    public class PlotObjectCollection<T> : List<T>
    {
    }

    public class PlotToolBarButton : ToolBarButton
    {
        public Iocomp.Types.PlotToolBarCommandStyle Command { get; set; }

        public void LoadingBegin()
        {
        }

        public void LoadingEnd()
        {
        }
    }
}

namespace Iocomp.Instrumentation.Plotting
{
    public class Plot : Control
    {
        public Plot()
        {
            Channels.Owner = this;
            DoubleBuffered = true;
        }

        public PlotChannelCollection Channels { get; } = new PlotChannelCollection();
        public PlotObjectCollection<PlotXAxis> XAxes { get; } = new PlotObjectCollection<PlotXAxis>();
        public PlotObjectCollection<PlotYAxis> YAxes { get; } = new PlotObjectCollection<PlotYAxis>();
        public PlotObjectCollection<PlotDataView> DataViews { get; } = new PlotObjectCollection<PlotDataView>();
        public PlotObjectCollection<PlotDataCursorXY> DataCursors { get; } = new PlotObjectCollection<PlotDataCursorXY>();
        public PlotBackground Background { get; } = new PlotBackground();
        public Color DefaultGridLineColor { get; set; }
        public double UpdateFrameRate { get; set; }

        public void LoadingBegin()
        {
        }

        public void LoadingEnd()
        {
            Invalidate();
        }

        /// <summary>Draws each visible trace as lines over the first X and Y axis ranges.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (XAxes.Count == 0 || YAxes.Count == 0) return;
            PlotScaleRange x = XAxes[0].ScaleRange, y = YAxes[0].ScaleRange;
            if (x.Span <= 0 || y.Span <= 0) return;
            Rectangle r = ClientRectangle;
            using (Pen grid = new Pen(DefaultGridLineColor))
                e.Graphics.DrawRectangle(grid, 0, 0, r.Width - 1, r.Height - 1);
            foreach (PlotChannelTrace trace in Channels.All)
            {
                if (!trace.Visible || trace.Points.Count < 2) continue;
                List<PointF> line = new List<PointF>();
                foreach (KeyValuePair<double, double> p in trace.Points)
                    line.Add(new PointF((float)((p.Key - x.Min) / x.Span * r.Width), (float)(r.Height - (p.Value - y.Min) / y.Span * r.Height)));
                using (Pen pen = new Pen(trace.Color, 2))
                    e.Graphics.DrawLines(pen, line.ToArray());
            }
        }
    }

    /// <summary>The plot's toolbar: a ToolBar that keeps the plot its commands are for.</summary>
    public class PlotToolBarStandard : ToolBar
    {
        public Plot Plot { get; set; }

        public void LoadingBegin()
        {
        }

        public void LoadingEnd()
        {
        }
    }
}

namespace Iocomp.Instrumentation
{
    // The program imports this namespace (frmMain.Trend.cs) but uses nothing from it; this class only
    // makes the namespace exist. So do the two below.
    static class Namespace
    {
    }
}

namespace Iocomp.Instrumentation.Plot
{
    static class Namespace
    {
    }
}

namespace Iocomp.Instrumentation.Plotting.ThemeSupport
{
    static class Namespace
    {
    }
}

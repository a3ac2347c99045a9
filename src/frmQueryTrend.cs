/*
 * The radio buttons and the plots are two arrays in the same order, so button i selects plot i. On
 * Load, each plot whose first trace has points gets its X and Y axes fitted to that trace's range.
 * The checked-change handler then shows the plot for the checked button and points the shared
 * toolbar at it.
 */
using System;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;

namespace DL_Logger
{
    /// <summary>
    /// Trend of a query result: one plot per reading, filled by frmMain.btExportTrend_Click; the
    /// radio buttons bring their plot to the front.
    /// </summary>
    public partial class frmQueryTrend : Form
    {
        /// <summary>
        /// The order here must match plots, because the handler pairs them by index.
        /// </summary>
        RadioButton[] buttons;
        Plot[] plots;

        public frmQueryTrend()
        {
            InitializeComponent();
            buttons = new[] { rbPlotCO2, rbPlotCO, rbPlotPM25, rbPlotH, rbPlotT, rbPlotH2S, rbPlotTVOC, rbPlotO2 };
            plots = new[] { plot_co2, plot_co, plot_PM25, plot_H, plot_T, plot_H2S, plot_TVOC, plot_O2 };
        }

        /// <summary>Fits each plot's axes to the points it was given and shows the checked one.</summary>
        private void frmQueryTrend_Load(object sender, EventArgs e)
        {
            foreach (Plot plot in plots)
            {
                // Only the first trace is fitted, so each plot needs at least one trace.
                PlotChannelTrace trace = plot.Channels.Trace[0];
                // An empty plot keeps the axis ranges it was designed with.
                if (trace.Count == 0)
                    continue;
                // These starting extremes let the first point set both the minimum and the
                // maximum.
                double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
                for (int i = 0; i < trace.Count; i++)
                {
                    minX = Math.Min(minX, trace.DataX(i));
                    maxX = Math.Max(maxX, trace.DataX(i));
                    minY = Math.Min(minY, trace.DataY(i));
                    maxY = Math.Max(maxY, trace.DataY(i));
                }
                plot.XAxes[0].ScaleRange.Min = minX;
                // If every X is equal, for example a single point at 5, the axis becomes Min 5
                // with Span 1/24 instead of zero width.
                plot.XAxes[0].ScaleRange.Span = maxX > minX ? maxX - minX : 1.0 / 24;
                plot.YAxes[0].ScaleRange.Min = minY;
                // If every reading is 400, the Y axis runs from 400 to 401.
                plot.YAxes[0].ScaleRange.Span = maxY > minY ? maxY - minY : 1;
            }
            // Called directly so the plot for the button checked at design time shows without
            // waiting for a change.
            rbPlot_CheckedChanged(sender, e);
        }

        private void rbPlot_CheckedChanged(object sender, EventArgs e)
        {
            // Both the button being unchecked and the one being checked raise this event;
            // rescanning the array makes the plot that ends up shown follow the checked one.
            for (int i = 0; i < buttons.Length; i++)
                if (buttons[i].Checked)
                {
                    plots[i].BringToFront();
                    // The toolbar is retargeted so its tools act on the plot now in front.
                    plotToolBarStandard.Plot = plots[i];
                }
        }
    }
}

// Stand-in for Syncfusion.Xamarin.SfChart.Android (Com.Syncfusion.Charts): a chart keeps its
// axes, series (items source and binding paths), colours and behaviours as state; nothing is
// drawn. A tap on a data point (the host's select) raises SelectionChanging with the point's
// index and its segment's colour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Com.Syncfusion.Charts
{
    public class SfChart : ViewGroup
    {
        public SfChart(Context context)
            : base(context)
        {
        }

        public ChartAxis PrimaryAxis { get; set; }

        public RangeAxisBase SecondaryAxis { get; set; }

        public ChartSeriesCollection Series { get; } = new ChartSeriesCollection();

        public ChartBehaviorCollection Behaviors { get; } = new ChartBehaviorCollection();

        public ChartColorModel ColorModel { get; set; } = new ChartColorModel();

        public event EventHandler<SelectionChangingEventArgs> SelectionChanging;

        /// <summary>
        /// A tap on a data point of a series that allows selection raises SelectionChanging.
        /// </summary>
        internal bool SelectDataPoint(int seriesIndex, int index)
        {
            if (seriesIndex < 0 || seriesIndex >= Series.Count)
                return false;
            ChartSeries series = Series[seriesIndex];
            if (!series.DataPointSelectionEnabled || index < 0 || index >= series.Points.Count)
                return false;
            var args = new ChartSelectionEventArgs(index, new ChartSegment(SegmentColor(seriesIndex, index)));
            // Nothing here reads Cancel or records the chosen point, and no SelectionChanged event
            // follows. In SfChart, a handler that sets Cancel keeps the previous selection, and an
            // accepted selection is kept and reported through SelectionChanged.
            SelectionChanging?.Invoke(this, new SelectionChangingEventArgs(args));
            return true;
        }

        Color SegmentColor(int seriesIndex, int index)
        {
            ChartSeries series = Series[seriesIndex];
            if (series is PieSeries pie && pie.ColorModel.CustomColors?.Count > 0)
                return pie.ColorModel.CustomColors[index % pie.ColorModel.CustomColors.Count];
            if (series.Color.HasValue)
                return series.Color.Value;
            List<Color> colors = ColorModel.CustomColors;
            // With no custom colours on the pie or the chart and no series colour, the segment
            // reads Color.Transparent here. The Syncfusion chart's default palette gives each
            // series a real colour.
            return colors != null && colors.Count > 0 ? colors[seriesIndex % colors.Count] : Color.Transparent;
        }

        public class SelectionChangingEventArgs : EventArgs
        {
            public SelectionChangingEventArgs(ChartSelectionEventArgs p1)
            {
                P1 = p1;
            }

            public ChartSelectionEventArgs P1 { get; }
        }
    }

    public class ChartSelectionEventArgs : Java.Lang.Object
    {
        internal ChartSelectionEventArgs(int index, ChartSegment segment)
        {
            SelectedDataPointIndex = index;
            SelectedSegment = segment;
        }

        public int SelectedDataPointIndex { get; }

        public ChartSegment SelectedSegment { get; }

        public bool Cancel { get; set; }
    }

    public class ChartSegment : Java.Lang.Object
    {
        internal ChartSegment(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class ChartSeriesCollection : List<ChartSeries>
    {
    }

    public class ChartBehaviorCollection : List<ChartBehavior>
    {
    }

    public class ChartColorModel : Java.Lang.Object
    {
        public ChartColorPalette ColorPalette { get; set; }

        public List<Color> CustomColors { get; set; }
    }

    public abstract class ChartAxis : Java.Lang.Object
    {
        public ChartAxisLabelStyle LabelStyle { get; set; } = new ChartAxisLabelStyle();

        public ChartAxisTickStyle MajorTickStyle { get; set; } = new ChartAxisTickStyle();

        public EdgeLabelsDrawingMode EdgeLabelsDrawingMode { get; set; }

        public bool OpposedPosition { get; set; }

        public int MaximumLabels { get; set; } = 3;

        public Visibility Visibility { get; set; }
    }

    public class ChartAxisLabelStyle : Java.Lang.Object
    {
        public Color TextColor { get; set; }

        public Typeface Typeface { get; set; }

        public string LabelFormat { get; set; }
    }

    public class ChartAxisTickStyle : Java.Lang.Object
    {
        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }

        public float TickSize { get; set; }
    }

    public class CategoryAxis : ChartAxis
    {
        public LabelPlacement LabelPlacement { get; set; }

        public double AutoScrollingDelta { get; set; }

        public ChartAutoScrollingMode AutoScrollingMode { get; set; }
    }

    public abstract class RangeAxisBase : ChartAxis
    {
    }

    public class NumericalAxis : RangeAxisBase
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }
    }

    public class ChartDataMarker : Java.Lang.Object
    {
        public bool ShowLabel { get; set; }

        public bool ShowMarker { get; set; }

        public Color MarkerColor { get; set; }

        public double MarkerWidth { get; set; }

        public double MarkerHeight { get; set; }

        public DataMarkerType MarkerType { get; set; }
    }

    public abstract class ChartSeries : Java.Lang.Object
    {
        IEnumerable itemsSource;

        /// <summary>
        /// The data items (their X and Y are read through XBindingPath / YBindingPath).
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set => itemsSource = value;
        }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        public Color? Color { get; set; }

        public ChartDataMarker DataMarker { get; set; } = new ChartDataMarker();

        public bool DataPointSelectionEnabled { get; set; }

        public bool TooltipEnabled { get; set; }

        internal List<object> Points => itemsSource?.Cast<object>().ToList() ?? new List<object>();

        /// <summary>
        /// The (x, y) of each point, read through the binding paths.
        /// </summary>
        internal IEnumerable<(object x, object y)> Values()
        {
            foreach (object item in Points)
                yield return (Read(item, XBindingPath), Read(item, YBindingPath));
        }

        static object Read(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path))
                return null;
            var property = item.GetType().GetProperty(path);
            if (property != null)
                return property.GetValue(item);
            return item.GetType().GetField(path)?.GetValue(item);
        }
    }

    public abstract class XyDataSeries : ChartSeries
    {
    }

    public class LineSeries : XyDataSeries
    {
    }

    public class StackingColumnSeries : XyDataSeries
    {
    }

    public class PieSeries : ChartSeries
    {
        public ChartColorModel ColorModel { get; set; } = new ChartColorModel();
    }

    public class DoughnutSeries : PieSeries
    {
    }

    public abstract class ChartBehavior : Java.Lang.Object
    {
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
    }

    /// <summary>
    /// The tooltip of a tapped point: GetView builds its view (only when a tooltip is shown,
    /// which needs drawing; the host does not).
    /// </summary>
    public class ChartTooltipBehavior : ChartBehavior
    {
        public Color BackgroundColor { get; set; }

        protected virtual View GetView(TooltipView tooltipView)
        {
            return tooltipView;
        }
    }

    public class TooltipView : ViewGroup
    {
        public TooltipView(Context context)
            : base(context)
        {
        }

        public object ChartDataPoint { get; internal set; }

        public string Label { get; set; }
    }

    public enum ChartAutoScrollingMode
    {
        Start = 0,
        End = 1,
    }

    public enum ChartColorPalette
    {
        Custom = 1,
    }

    public enum DataMarkerType
    {
        Ellipse = 0,
        Circle = 1,
    }

    public enum EdgeLabelsDrawingMode
    {
        Center = 0,
        Shift = 1,
    }

    public enum LabelPlacement
    {
        BetweenTicks = 1,
    }

    public enum Visibility
    {
        Visible = 0,
        Collapsed = 2,
    }
}

namespace Com.Syncfusion.Charts.Enums
{
    public enum ChartDataLabelPosition
    {
    }
}

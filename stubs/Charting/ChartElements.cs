// A plain stand-in for System.Windows.Forms.DataVisualization.Charting (the .NET Framework chart
// control), because Mono's copy throws NotImplementedException from its collections. It keeps only
// the types and members this program calls. This file: the chart elements, their collections and
// the enums; Chart.cs holds the control, its data binding, drawing and hit testing.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisName
    {
        X, Y, X2, Y2
    }

    public enum AxisEnabled
    {
        Auto, True, False
    }

    public enum SeriesChartType
    {
        FastPoint, Line, StepLine
    }

    public enum ChartDashStyle
    {
        NotSet, Dash, DashDot, DashDotDot, Dot, Solid
    }

    public enum MarkerStyle
    {
        None, Square
    }

    public enum ChartValueType
    {
        Auto, Double, Single, Int32, Int64, String
    }

    public enum ChartColorPalette
    {
        None, BrightPastel
    }

    [Flags]
    public enum AreaAlignmentOrientations
    {
        None = 0, Vertical = 1, Horizontal = 2, All = 3
    }

    [Flags]
    public enum AreaAlignmentStyles
    {
        None = 0, Position = 1, PlotPosition = 2, AxesView = 4, Cursor = 8, All = 15
    }

    public enum LabelMarkStyle
    {
        None, SideMark, LineSideMark, Box
    }

    [Flags]
    public enum GridTickTypes
    {
        None = 0, TickMark = 1, Gridline = 2, All = 3
    }

    public enum ChartElementType
    {
        Nothing, PlottingArea, Axis, AxisLabels, AxisTitle
    }

    /// <summary>An element found by name in the chart's collections.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";

        // The chart whose collection holds this element, redrawn on changes.
        internal Chart Chart;
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[string name] => FindByName(name) ?? throw new ArgumentException("No chart element named '" + name + "'.", nameof(name));

        public T FindByName(string name) => this.FirstOrDefault(i => i.Name == name);

        /// <summary>
        /// Nothing here checks for a name already in the collection, so two elements may share a
        /// name and then the name indexer and FindByName give the first one; the .NET chart throws
        /// ArgumentException when an element with the same name is added.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Changed();
        }

        protected override void SetItem(int index, T item)
        {
            item.Chart = chart;
            base.SetItem(index, item);
            chart.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            chart.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.Changed();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart)
        {
        }

        public ChartArea Add(string name)
        {
            var area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        public Series Add(string name)
        {
            var series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class AnnotationCollection : ChartNamedElementCollection<Annotation>
    {
        internal AnnotationCollection(Chart chart) : base(chart)
        {
        }
    }

    /// <summary>A rectangle in percent: of the chart for Position, of the area for InnerPlotPosition.</summary>
    public class ElementPosition
    {
        float x, y, width, height;

        public ElementPosition()
        {
            Auto = true;
        }

        public ElementPosition(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>True: the whole chart, or the area less room for the shown axes.</summary>
        public bool Auto { get; set; }

        public float X { get => x; set { x = value; Auto = false; } }

        public float Y { get => y; set { y = value; Auto = false; } }

        public float Width { get => width; set { width = value; Auto = false; } }

        public float Height { get => height; set { height = value; Auto = false; } }

        internal void CopyFrom(ElementPosition position)
        {
            x = position.x;
            y = position.y;
            width = position.width;
            height = position.height;
            Auto = position.Auto;
        }

        internal RectangleF Within(RectangleF r) => new RectangleF(r.X + r.Width * x / 100, r.Y + r.Height * y / 100, r.Width * width / 100, r.Height * height / 100);
    }

    public class ChartArea : ChartNamedElement
    {
        readonly ElementPosition position = new ElementPosition();
        readonly ElementPosition innerPlotPosition = new ElementPosition();

        public ChartArea() : this("")
        {
        }

        public ChartArea(string name)
        {
            Name = name;
            Axes = new[] { new Axis(this, AxisName.X), new Axis(this, AxisName.Y), new Axis(this, AxisName.X2), new Axis(this, AxisName.Y2) };
        }

        /// <summary>In AxisName order, so Axes[(int)name] finds an axis.</summary>
        public Axis[] Axes { get; }

        public Axis AxisX => Axes[0];

        public Axis AxisY => Axes[1];

        public Axis AxisX2 => Axes[2];

        public Axis AxisY2 => Axes[3];

        /// <summary>Fills the plot; Empty is see-through.</summary>
        public Color BackColor { get; set; }

        public Color BorderColor { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>Assigning copies the values.</summary>
        public ElementPosition Position { get => position; set => position.CopyFrom(value); }

        public ElementPosition InnerPlotPosition { get => innerPlotPosition; set => innerPlotPosition.CopyFrom(value); }

        // The alignment settings are kept only; areas are placed by their own positions.
        public AreaAlignmentOrientations AlignmentOrientation { get; set; } = AreaAlignmentOrientations.Vertical;

        public AreaAlignmentStyles AlignmentStyle { get; set; } = AreaAlignmentStyles.All;

        public string AlignWithChartArea { get; set; } = "NotSet";

        /// <summary>Works out the auto limits from the data now.</summary>
        public void RecalculateAxesScale()
        {
            Recalculate();
            Chart?.Changed();
        }

        internal void Recalculate()
        {
            foreach (Axis axis in Axes)
            {
                axis.Recalculate();
            }
        }

        /// <summary>Enabled series naming this area, or naming none when it is the first.</summary>
        internal Series[] ShownSeries => Chart == null ? new Series[0] : Chart.Series.Where(s => s.Enabled && (s.ChartArea == Name || string.IsNullOrEmpty(s.ChartArea) && Chart.ChartAreas.IndexOf(this) == 0)).ToArray();

        internal RectangleF AreaRectangle(Size size)
        {
            var whole = new RectangleF(0, 0, size.Width, size.Height);
            return position.Auto ? whole : position.Within(whole);
        }

        internal RectangleF PlotRectangle(Size size)
        {
            RectangleF r = AreaRectangle(size);
            if (!innerPlotPosition.Auto)
            {
                return innerPlotPosition.Within(r);
            }
            float left = AxisY.Shown ? 50 : 0, bottom = AxisX.Shown ? 35 : 0, margin = AxisX.Shown || AxisY.Shown ? 8 : 0;
            return RectangleF.FromLTRB(r.Left + left, r.Top + margin, Math.Max(r.Left + left, r.Right - margin), Math.Max(r.Top + margin, r.Bottom - bottom));
        }
    }

    public class Axis
    {
        readonly ChartArea area;
        double maximum = double.NaN, minimum = double.NaN, autoMaximum = double.NaN, autoMinimum = double.NaN;

        internal Axis(ChartArea area, AxisName axisName)
        {
            this.area = area;
            AxisName = axisName;
        }

        public AxisName AxisName { get; }

        /// <summary>Auto shows X and Y and hides X2 and Y2.</summary>
        public AxisEnabled Enabled { get; set; }

        /// <summary>NaN is auto: it reads as the value the last recalculation or drawing found.</summary>
        public double Maximum { get => double.IsNaN(maximum) ? autoMaximum : maximum; set { maximum = value; area.Chart?.Changed(); } }

        public double Minimum { get => double.IsNaN(minimum) ? autoMinimum : minimum; set { minimum = value; area.Chart?.Changed(); } }

        /// <summary>The step of labels, grids and ticks that set none; NaN picks a round step.</summary>
        public double Interval { get; set; } = double.NaN;

        public string Title { get; set; } = "";

        public Font TitleFont { get; set; } = Chart.PlainFont;

        public Color TitleForeColor { get; set; } = Color.Black;

        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;

        public Color LineColor { get; set; } = Color.Black;

        public int LineWidth { get; set; } = 1;

        public int LabelAutoFitMinFontSize { get; set; } = 6;

        public LabelStyle LabelStyle { get; set; } = new LabelStyle();

        public Grid MajorGrid { get; set; } = new Grid { Enabled = true };

        public Grid MinorGrid { get; set; } = new Grid();

        public TickMark MajorTickMark { get; set; } = new TickMark { Enabled = true };

        public TickMark MinorTickMark { get; set; } = new TickMark();

        /// <summary>When any, drawn instead of the numeric labels.</summary>
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();

        internal bool IsX => AxisName == AxisName.X || AxisName == AxisName.X2;

        internal bool Shown => Enabled == AxisEnabled.True || Enabled == AxisEnabled.Auto && (AxisName == AxisName.X || AxisName == AxisName.Y);

        double Span => Maximum - Minimum > 0 ? Maximum - Minimum : 1;

        internal float ToPixel(double value, RectangleF plot)
        {
            double fraction = (value - Minimum) / Span;
            double pixel = IsX ? plot.Left + fraction * plot.Width : plot.Bottom - fraction * plot.Height;
            // Held to a range GDI+ draws; the clip hides it.
            return (float)Math.Max(-1e6, Math.Min(1e6, double.IsNaN(pixel) ? 0 : pixel));
        }

        /// <summary>Auto limits span the area's data and zero, rounded out to whole steps.</summary>
        internal void Recalculate()
        {
            double low = double.MaxValue, high = double.MinValue;
            foreach (Series series in area.ShownSeries)
            {
                foreach (DataPoint point in series.Points.Where(p => !p.IsEmpty))
                {
                    double value = IsX ? point.XValue : point.YValues[0];
                    low = Math.Min(low, value);
                    high = Math.Max(high, value);
                }
            }
            low = double.IsNaN(minimum) ? Math.Min(0, low) : minimum;
            high = double.IsNaN(maximum) ? Math.Max(0, high) : maximum;
            double step = Step(MajorGrid.Interval, high - low);
            autoMinimum = Math.Floor(low / step) * step;
            autoMaximum = Math.Max(autoMinimum + step, Math.Ceiling(high / step) * step);
        }

        /// <summary>The given step, else Interval, else 1, 2 or 5 × 10^n for about five steps.</summary>
        internal double Step(double own, double span)
        {
            if (own > 0 || Interval > 0)
            {
                return own > 0 ? own : Interval;
            }
            double raw = Math.Abs(span) / 5;
            if (!(raw > 0) || double.IsInfinity(raw))
            {
                return 1;
            }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / magnitude;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * magnitude;
        }

        internal double[] Steps(double own)
        {
            double step = Step(own, Span), first = Math.Ceiling(Minimum / step - 1e-9) * step;
            return Enumerable.Range(0, 500).Select(i => first + i * step).TakeWhile(v => v <= Maximum + step * 1e-9).ToArray();
        }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;

        public Color ForeColor { get; set; } = Color.Black;

        public Font Font { get; set; } = Chart.PlainFont;

        public string Format { get; set; } = "";

        public double Interval { get; set; } = double.NaN;
    }

    public class Grid
    {
        public bool Enabled { get; set; }

        public double Interval { get; set; } = double.NaN;

        public Color LineColor { get; set; } = Color.Black;

        public int LineWidth { get; set; } = 1;

        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class TickMark : Grid
    {
    }

    public class CustomLabel
    {
        public double FromPosition { get; set; }

        public double ToPosition { get; set; }

        public string Text { get; set; } = "";

        public int RowIndex { get; set; }

        public LabelMarkStyle LabelMark { get; set; }

        public GridTickTypes GridTicks { get; set; }
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        /// <summary>Drawn mid-range, with a tick when gridTick has TickMark.</summary>
        public CustomLabel Add(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle, GridTickTypes gridTick)
        {
            var label = new CustomLabel { FromPosition = fromPosition, ToPosition = toPosition, Text = text, RowIndex = rowIndex, LabelMark = markStyle, GridTicks = gridTick };
            Add(label);
            return label;
        }
    }

    public class Series : ChartNamedElement
    {
        bool enabled = true;

        public Series() : this("")
        {
        }

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        /// <summary>Empty means the first area.</summary>
        public string ChartArea { get; set; } = "";

        /// <summary>
        /// Line is the default type in this stub, whereas the .NET chart defaults a new series to
        /// Column, a type this stub's SeriesChartType does not have.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;

        /// <summary>Empty takes the palette colour of the series' index.</summary>
        public Color Color { get; set; }

        public int BorderWidth { get; set; } = 1;

        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

        public MarkerStyle MarkerStyle { get; set; }

        public int MarkerSize { get; set; } = 5;

        public Color LabelForeColor { get; set; } = Color.Black;

        public bool Enabled { get => enabled; set { enabled = value; Chart?.Changed(); } }

        public DataPointCollection Points { get; }

        /// <summary>The DataSource column of X; empty numbers the rows.</summary>
        public string XValueMember { get; set; } = "";

        /// <summary>Y column(s), comma separated; without one DataBind keeps the points.</summary>
        public string YValueMembers { get; set; } = "";

        public ChartValueType XValueType { get; set; }

        public ChartValueType YValueType { get; set; }
    }

    public class DataPoint
    {
        public DataPoint() : this(0, 0)
        {
        }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        /// <summary>Not drawn; breaks the line.</summary>
        public bool IsEmpty { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        /// <summary>A null or DBNull Y makes the point empty.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint(ToDouble(xValue), 0) { IsEmpty = yValue.Any(v => v == null || v is DBNull) };
            if (0 < yValue.Length)
            {
                point.YValues = yValue.Select(ToDouble).ToArray();
            }
            Add(point);
            return Count - 1;
        }

        static double ToDouble(object value) => value == null || value is DBNull ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Chart?.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.Chart?.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Chart?.Changed();
        }
    }

    public abstract class Annotation : ChartNamedElement
    {
        /// <summary>X and Y: top left, in percent of the chart.</summary>
        public double X { get; set; }

        public double Y { get; set; }

        public Color ForeColor { get; set; } = Color.Black;

        public bool Visible { get; set; } = true;

        internal abstract void Draw(Graphics graphics, Size size);
    }

    public class TextAnnotation : Annotation
    {
        string text = "";

        public string Text { get => text; set { text = value; Chart?.Changed(); } }

        public Font Font { get; set; } = Chart.PlainFont;

        internal override void Draw(Graphics graphics, Size size)
        {
            using (var brush = new SolidBrush(ForeColor))
            {
                graphics.DrawString(Text, Font, brush, (float)(X * size.Width / 100), (float)(Y * size.Height / 100));
            }
        }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }

        public ChartArea ChartArea { get; set; }

        public Axis Axis { get; set; }

        /// <summary>The axis, or the area for a plotting area.</summary>
        public object Object { get; set; }
    }
}

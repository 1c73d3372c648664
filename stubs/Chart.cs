// Stand-in for the Chart control of System.Windows.Forms.DataVisualization, whose Mono copy throws
// NotImplementedException as soon as an area or series is added. It is a renderer, so it is not
// rebuilt: it keeps what it is given (areas, axes, strip lines, series and their points, a
// DateTime X as an OLE date), paints only its background, and HitTest reports no element.
// Only the types and members that UserControlOddsChart uses are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle { Dot, Solid }
    public enum DateTimeIntervalType { Auto }
    public enum AxisEnabled { True }
    public enum Docking { Left }
    public enum SeriesChartType { Column, Line }
    public enum ChartValueType { DateTime }
    public enum AxisType { Primary, Secondary }
    public enum ChartElementType { Nothing, DataPoint }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public List<Legend> Legends { get; } = new List<Legend>();

        /// <summary>描画しないので、どの要素にも当たらない</summary>
        public HitTestResult HitTest(int x, int y)
        {
            return new HitTestResult();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    public class Axis
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public Color TitleForeColor { get; set; }
        public Color LineColor { get; set; }
        /// <summary>
        /// Minimum and Maximum start at 0 here, whereas the library's Axis starts them at NaN,
        /// which means automatic scaling.
        /// </summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsLogarithmic { get; set; }
        public bool IsReversed { get; set; }
        public AxisEnabled Enabled { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public List<StripLine> StripLines { get; } = new List<StripLine>();
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; }
        public string Format { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class StripLine
    {
        public string Text { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public Color ForeColor { get; set; }
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public double StripWidth { get; set; }
        public Color BorderColor { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
        public Docking Docking { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public class SeriesCollection : List<Series>
    {
        /// <summary>
        /// The library's SeriesCollection throws ArgumentException when a name is already in use.
        /// This stub's Add accepts duplicate names.
        /// </summary>
        public Series Add(string name)
        {
            var series = new Series(name);
            this.Add(series);
            return series;
        }
    }

    public class Series
    {
        private Dictionary<string, string> m_CustomProperties = new Dictionary<string, string>();

        public Series() : this("")
        {
        }

        public Series(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; }
        public object Tag { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        public string this[string name]
        {
            get { return this.m_CustomProperties[name]; }
            set { this.m_CustomProperties[name] = value; }
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>XがDateTimeならOLEオートメーション日付にして保持する</summary>
        public void AddXY(object xValue, params object[] yValue)
        {
            double x = xValue is DateTime ? ((DateTime)xValue).ToOADate() : Convert.ToDouble(xValue);
            this.Add(new DataPoint { XValue = x, YValues = Array.ConvertAll(yValue, Convert.ToDouble) });
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; }
        public Series Series { get; }
        public int PointIndex { get; }
    }
}

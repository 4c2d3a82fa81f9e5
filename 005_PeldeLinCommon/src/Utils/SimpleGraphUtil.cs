/*
 * Renders a list of decimal measures over a UTC time span as an SVG chart held in an XmlDocument,
 * drawn as a line, a step trace (ToR) or bars (Counting). The constructor fixes both scales once.
 * It scans the measures, the thresholds and an optional alarm point to get integer Y bounds, and
 * takes the X range from the start date to one minute past the last measure. GetSvg then appends,
 * in drawing order, the axes, labels, dotted grid lines from the two Add helpers, threshold lines,
 * the measure trace and the alarm dot, all placed through FindXFromDate and FindYFromVal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Utils
{
    public class SimpleGraphUtil
    {

        /// <summary>
        /// Base step for the vertical grid; the grid helper widens its spacing in whole multiples
        /// of this.
        /// </summary>
        private static readonly long TICKS_1_HOUR = new TimeSpan(1, 0, 0).Ticks;



        /// <summary>
        /// Total SVG width in pixels; the constructor always replaces this 400 default with w.
        /// </summary>
        private readonly float wGraph = 400;



        /// <summary>
        /// Total SVG height in pixels; the constructor always replaces this 250 default with h.
        /// </summary>
        private readonly float hGraph = 250;



        /// <summary>
        /// UTC tick bounds of the X axis; FindXFromDate maps minTicks to axisYWidth and maxTicks to
        /// wGraph.
        /// </summary>
        private readonly long minTicks;



        private readonly long maxTicks;



        /// <summary>
        /// Left margin kept for the Y labels; the Y axis line sits at this x.
        /// </summary>
        private readonly float axisYWidth = 40;



        /// <summary>
        /// Bottom margin kept for the date labels; the X axis sits at hGraph minus this.
        /// </summary>
        private readonly float axisXHeight = 20;



        /// <summary>
        /// Integer Y bounds, padded so each scanned value lies strictly inside: floor(v - 0.1)
        /// below and ceiling(v + 0.1) above.
        /// </summary>
        private readonly int minY;



        private readonly int maxY;

        private readonly string timeZoneId;

        /// <summary>
        /// Read in list order; the constructor takes the last item as the latest date, so the list
        /// is expected to be sorted by date.
        /// </summary>
        private readonly List<MeasureDecimal> measures;



        /// <summary>
        /// May be null; every use checks for it.
        /// </summary>
        private readonly IEnumerable<IThreshold> thresholds;



        private readonly string unit;



        private readonly EnumGraphLineType lineType;



        /// <summary>
        /// The alarm point is drawn as a red dot only when alarmDate has a value and alarmValue is
        /// not 32767.
        /// </summary>
        private readonly DateTime? alarmDate;



        private readonly decimal alarmValue;

        /// <summary>
        /// Computes every scale value up front, so GetSvg needs no further setup. The thresholds
        /// may be null and the measures may be empty.
        /// </summary>
        public SimpleGraphUtil(int w, int h, string timeZoneId, DateTime utcStartDate, DateTime utcEndDate,
                List<MeasureDecimal> _measures, IEnumerable<IThreshold> _thresholds, string _unit, EnumGraphLineType _lineType,
                DateTime? _dateAlarm = null, decimal _measureAlarm = 0m)
        {
            wGraph = w;
            hGraph = h;

            measures = _measures;
            thresholds = _thresholds;
            unit = _unit;
            this.timeZoneId = timeZoneId;
            // The bounds start inverted so the first compared value sets both of them; if nothing
            // is compared, they stay inverted and the check below falls back to 0..1.
            int minValue = int.MaxValue;
            int maxValue = int.MinValue;
            alarmDate = _dateAlarm;
            alarmValue = _measureAlarm;


            // Each bound is padded past the value: 20.5 gives 20 and 21, and a whole 20.0 gives 19
            // and 21, so no point lies on an edge.
            foreach (MeasureDecimal measure in measures)
            {
                if (measure.Value <= minValue)
                {
                    minValue = Convert.ToInt32(Math.Floor(measure.Value - 0.1m));
                }

                if (measure.Value >= maxValue)
                {
                    maxValue = Convert.ToInt32(Math.Ceiling(measure.Value + 0.1m));
                }
            }

            // Thresholds widen the range the same way, so every threshold line falls inside the
            // plot.
            if (thresholds != null)
            {
                foreach (var threshold in thresholds)
                {
                    if (threshold.Value <= minValue)
                    {
                        minValue = Convert.ToInt32(Math.Floor(threshold.Value - 0.1m));
                    }

                    if (threshold.Value >= maxValue)
                    {
                        maxValue = Convert.ToInt32(Math.Ceiling(threshold.Value + 0.1m));
                    }
                }
            }

            // This is reached only when there were no measures and no thresholds, because any
            // single value yields a minimum below the maximum.
            if (minValue > maxValue)
            {
                minValue = 0;
                maxValue = 1;
            }

            minY = minValue;
            maxY = maxValue;

            minTicks = utcStartDate.Ticks;
            // When there are measures, utcEndDate is ignored and the axis ends one minute after
            // the last measure's date.
            maxTicks = (measures.Count == 0) ? utcEndDate.Ticks : measures[measures.Count - 1].Date.AddMinutes(1).Ticks;
            // The alarm can push the X range to one minute past its date. Its value is compared
            // with the padded locals but written straight into minY and maxY.
            if (alarmDate.HasValue && alarmValue != 32767M)
            {
                if (alarmDate.Value.Ticks > maxTicks)
                {
                    maxTicks = alarmDate.Value.AddMinutes(1).Ticks;
                }

                if (alarmValue <= minValue)
                {
                    minY = Convert.ToInt32(Math.Floor(alarmValue - 0.1m));
                }

                if (alarmValue >= maxValue)
                {
                    maxY = Convert.ToInt32(Math.Ceiling(alarmValue + 0.1m));
                }
            }

            lineType = _lineType;
            // These overrides come last, so ToR always shows a fixed -1..11 range and Counting
            // bars always start at zero, whatever the data or alarm gave. Counting keeps the
            // computed maxY.
            if (lineType == EnumGraphLineType.ToR)
            {
                minY = -1;
                maxY = 11;
            } else if (lineType == EnumGraphLineType.Counting)
            {
                minY = 0;
            }

        }
        /// <summary>
        /// Maps a date linearly onto the plot width to the right of the Y axis, rounded to a whole
        /// pixel. With w = 400 the plot is 360 wide, so a date halfway through the range gives 180
        /// + 40 = 220.
        /// </summary>
        private float FindXFromDate(DateTime _date)
        {
            return (float)(Math.Round((double)((wGraph - axisYWidth) * (_date.Ticks - minTicks) / (maxTicks - minTicks))) + axisYWidth);
        }

        /// <summary>
        /// Returns the height above the X axis, not an SVG y: minY gives 0 and maxY gives hGraph -
        /// axisXHeight. Callers subtract it from hGraph - axisXHeight because SVG y grows downward.
        /// With h = 250, minY 0 and maxY 10, a value of 5 gives 115 and is drawn at y = 230 - 115 =
        /// 115.
        /// </summary>
        private float FindYFromVal(decimal _val)
        {
            return (float)Math.Round((hGraph - axisXHeight) * (Convert.ToDouble(_val) - minY) / (maxY - minY));
        }

        /// <summary>
        /// Builds a new document on each call and leaves the instance unchanged. Elements are
        /// appended in drawing order, so later ones (trace, alarm dot) paint over earlier ones
        /// (grid, thresholds).
        /// </summary>
        public XmlDocument GetSvg()
        {
            XmlDocument xmlDoc = new XmlDocument();

            // The root carries the SVG namespace, and each child is created with svg.NamespaceURI
            // so it stays in that namespace.
            XmlElement svg = xmlDoc.CreateElement("svg", "http://www.w3.org/2000/svg");
            XmlAttribute xmlAttr = xmlDoc.CreateAttribute("width");
            xmlAttr.Value = Convert.ToInt32(wGraph).ToString();
            svg.Attributes.Append(xmlAttr);
            xmlAttr = xmlDoc.CreateAttribute("height");
            xmlAttr.Value = Convert.ToInt32(hGraph).ToString();
            svg.Attributes.Append(xmlAttr);

            xmlDoc.AppendChild(svg);

            float x, y;

            // Axis Y
            float prevX = axisYWidth;
            // prevX, set just above to the Y axis, makes the first Counting bar start at the axis;
            // the first ToR point overwrites prevY.
            float prevY = 0;
            XmlElement line = xmlDoc.CreateElement("line", svg.NamespaceURI);
            line.SetAttribute("x1", axisYWidth.ToString());
            line.SetAttribute("y1", "0");
            line.SetAttribute("x2", axisYWidth.ToString());
            line.SetAttribute("y2", (hGraph - axisXHeight).ToString());
            line.SetAttribute("stroke", "#888888");
            line.SetAttribute("stroke-width", "2");
            line.SetAttribute("fill", "none");
            svg.AppendChild(line);

            // ToR uses the fixed -1..11 range, so it gets no max label and no intermediate grid.
            if (lineType != EnumGraphLineType.ToR)
            {
                // Max value of Y
                XmlElement text = xmlDoc.CreateElement("text", svg.NamespaceURI);
                text.SetAttribute("x", "0");
                text.SetAttribute("y", "12");
                text.SetAttribute("fill", "#888888");
                text.SetAttribute("font-size", "12");
                text.SetAttribute("font-weight", "bold");
                text.InnerText = maxY.ToString("0.##") + unit;
                svg.AppendChild(text);

                // intermediate bars
                AddHorizontalBarsForIntermediateValues(xmlDoc, svg);
            }

            // Draws the X axis along the bottom of the plot, from the Y axis to the right edge.
            line = xmlDoc.CreateElement("line", svg.NamespaceURI);
            line.SetAttribute("x1", axisYWidth.ToString());
            line.SetAttribute("y1", (hGraph - axisXHeight).ToString());
            line.SetAttribute("x2", wGraph.ToString());
            line.SetAttribute("y2", (hGraph - axisXHeight).ToString());
            line.SetAttribute("stroke", "#888888");
            line.SetAttribute("stroke-width", "1");
            line.SetAttribute("fill", "none");
            svg.AppendChild(line);

            // Axis X: min and max date
           DateTime timeStart = TimeZoneUtils.FromUtc(timeZoneId, new DateTime(minTicks));
           // Both range ends are converted from UTC to the given time zone only for the labels;
           // grid positions stay in UTC ticks.
           DateTime timeEnd = TimeZoneUtils.FromUtc(timeZoneId, new DateTime(maxTicks));
            XmlElement textX = xmlDoc.CreateElement("text", svg.NamespaceURI);
            textX.SetAttribute("x", axisYWidth.ToString());
            textX.SetAttribute("y", (hGraph - 6).ToString());
            textX.SetAttribute("fill", "#888888");
            textX.SetAttribute("font-size", "12");
            textX.SetAttribute("font-weight", "bold");
            // Short date and time formats follow the current culture.
            textX.InnerText = timeStart.ToShortDateString() + " " + timeStart.ToShortTimeString();
            svg.AppendChild(textX);
            textX = xmlDoc.CreateElement("text", svg.NamespaceURI);
            // The end label is right-anchored 6 px from the right edge so it ends inside the
            // image.
            textX.SetAttribute("x", (wGraph - 6).ToString());
            textX.SetAttribute("y", (hGraph - 6).ToString());
            textX.SetAttribute("text-anchor", "end");
            textX.SetAttribute("fill", "#888888");
            textX.SetAttribute("font-size", "12");
            textX.SetAttribute("font-weight", "bold");
            textX.InnerText = timeEnd.ToShortDateString() + " " + timeEnd.ToShortTimeString();
            svg.AppendChild(textX);

            // Axis X: hour bars
            AddVerticalBarsForHours(xmlDoc, svg);


            // Thresholds
            if (thresholds != null)
            {
                foreach (IThreshold threshold in thresholds)
                {
                    y = FindYFromVal(threshold.Value);

                    // Critical thresholds are drawn in #E43834 and others in #EF6C00; the label
                    // box uses the same colour.
                    string stroke = "#E43834";
                    if (!threshold.IsCritical)
                    {
                        stroke = "#EF6C00";
                    }

                    line = xmlDoc.CreateElement("line", svg.NamespaceURI);
                    line.SetAttribute("x1", axisYWidth.ToString());
                    line.SetAttribute("y1", (hGraph - axisXHeight - y).ToString());
                    line.SetAttribute("x2", wGraph.ToString());
                    line.SetAttribute("y2", (hGraph - axisXHeight - y).ToString());
                    line.SetAttribute("stroke", stroke);
                    line.SetAttribute("stroke-width", "2");
                    line.SetAttribute("fill", "none");
                    svg.AppendChild(line);

                    string val = threshold.Value.ToString("#0.###") + unit;

                    XmlElement rect = xmlDoc.CreateElement("rect", svg.NamespaceURI);
                    rect.SetAttribute("x", axisYWidth.ToString());
                    // High thresholds put the label box just above the line (y - 12 to y) and
                    // others just below it (y to y + 12); the text baselines at -1 and +11 keep
                    // the text inside the box.
                    if (threshold.IsHigh)
                    {
                        rect.SetAttribute("y", (hGraph - axisXHeight - y - 12).ToString());
                    }
                    else
                    {
                        rect.SetAttribute("y", (hGraph - axisXHeight - y).ToString());
                    }

                    // Box width is estimated at 10 px per character plus 4: the label "25.5" with
                    // unit "%" has 5 characters, so the box is 54 px wide.
                    rect.SetAttribute("width", (val.Length * 10 + 4).ToString());
                    rect.SetAttribute("height", "12");
                    rect.SetAttribute("fill", stroke);
                    svg.AppendChild(rect);

                    XmlElement text = xmlDoc.CreateElement("text", svg.NamespaceURI);
                    text.SetAttribute("x", (axisYWidth + 2).ToString());
                    if (threshold.IsHigh)
                    {
                        text.SetAttribute("y", (hGraph - axisXHeight - y - 1).ToString());
                    }
                    else
                    {
                        text.SetAttribute("y", (hGraph - axisXHeight - y + 11).ToString());
                    }

                    text.SetAttribute("fill", "#ffffff");
                    text.SetAttribute("font-size", "12");
                    text.SetAttribute("font-weight", "bold");
                    text.InnerText = val;
                    svg.AppendChild(text);
                }
            }


            // Dots are drawn only when there are at least 14 px of width per measure; with w =
            // 400, that allows up to 28 measures.
            bool showPoints = measures.Count < wGraph / 14;
            StringBuilder path = new StringBuilder();
            bool first = true;
            foreach (MeasureDecimal measure in measures)
            {
                x = FindXFromDate(measure.Date);
                y = FindYFromVal(measure.Value);

                if (lineType == EnumGraphLineType.Line)
                {
                    if (first)
                    {
                        path.Append("M ");
                    }
                    else
                    {
                        path.Append(" L ");
                    }

                    path.Append(x).Append(" ").Append((hGraph - axisXHeight - y).ToString());

                    if (showPoints)
                    {
                        XmlElement circle = xmlDoc.CreateElement("circle", svg.NamespaceURI);
                        circle.SetAttribute("cx", x.ToString());
                        circle.SetAttribute("cy", (hGraph - axisXHeight - y).ToString());
                        circle.SetAttribute("r", "4");
                        circle.SetAttribute("stroke", "#FFFFFF");
                        circle.SetAttribute("stroke-width", "1");
                        circle.SetAttribute("fill", "#5C6BC0");
                        svg.AppendChild(circle);
                    }
                }
                else if (lineType == EnumGraphLineType.Counting)
                {
                    // Counter
                    if (x > prevX)
                    {
                        // Each bar runs from the previous measure's x to this one at this
                        // measure's height, so it covers the interval ending at the measure. A
                        // measure that rounds to the same pixel as the previous one draws nothing.
                        XmlElement rectCount = xmlDoc.CreateElement("rect", svg.NamespaceURI);
                        rectCount.SetAttribute("x", prevX.ToString());
                        rectCount.SetAttribute("y", (hGraph - axisXHeight - y).ToString());
                        rectCount.SetAttribute("width", (x - prevX).ToString());
                        rectCount.SetAttribute("height", y.ToString());
                        rectCount.SetAttribute("fill", "#5C6BC0");
                        rectCount.SetAttribute("stroke", "#FFFFFF");
                        rectCount.SetAttribute("stroke-width", "1");
                        svg.AppendChild(rectCount);
                    }
                }
                else if (lineType == EnumGraphLineType.ToR)
                {
                    // The first point opens the path; its L segments below then have zero length
                    // because prevY equals y.
                    if (first)
                    {
                        path.Append("M ").Append(x).Append(" ").Append((hGraph - axisXHeight - y).ToString());
                        prevY = y;
                    }

                    // Each step draws a horizontal segment at the previous level to this x, then a
                    // vertical one to the new level, so a value holds until the next measure.
                    path.Append(" L ").Append(x).Append(" ").Append((hGraph - axisXHeight - prevY).ToString()).Append(" L ").Append(x).Append(" ").Append((hGraph - axisXHeight - y).ToString());
                }

                // These are updated for every line type; the Counting and ToR branches read them
                // on the next measure.
                prevX = x;
                prevY = y;
                first = false;
            }

            // Counting never writes to path, so it gets no path element; an empty measure list
            // also skips it.
            if (path.Length > 0)
            {
                XmlElement svgPath = xmlDoc.CreateElement("path", svg.NamespaceURI);
                svgPath.SetAttribute("d", path.ToString());
                svgPath.SetAttribute("stroke", "#5C6BC0");
                svgPath.SetAttribute("stroke-width", "2");
                svgPath.SetAttribute("fill", "none");
                svg.AppendChild(svgPath);
            }

            // Drawn last so the alarm dot sits over the trace; the constructor already folded its
            // position into the scales.
            if (alarmDate.HasValue && alarmValue != 32767)
            {
                x = FindXFromDate(alarmDate.Value);
                y = FindYFromVal(alarmValue);

                XmlElement circle = xmlDoc.CreateElement("circle", svg.NamespaceURI);
                circle.SetAttribute("cx", x.ToString());
                circle.SetAttribute("cy", (hGraph - axisXHeight - y).ToString());
                circle.SetAttribute("r", "6");
                circle.SetAttribute("stroke", "#FFFFFF");
                circle.SetAttribute("stroke-width", "1");
                circle.SetAttribute("fill", "#E43834");
                svg.AppendChild(circle);
            }

            return xmlDoc;
        }

        /// <summary>
        /// Draws dotted vertical grid lines at whole-hour multiples strictly inside the X range.
        /// </summary>
        private void AddVerticalBarsForHours(XmlDocument xmlDoc, XmlElement svg)
        {
            long deltaTicks = TICKS_1_HOUR;
            long totalDelta = (maxTicks - minTicks) / deltaTicks;
            // Widens the step one hour at a time until fewer than 4 whole steps fit. A 10-hour
            // span tries 1 h (10 steps) and 2 h (5 steps), then stops at 3 h (3 steps). Spans
            // under 4 hours keep 1 h.
            while (totalDelta >= 4)
            {
                deltaTicks += TICKS_1_HOUR;
                totalDelta = (maxTicks - minTicks) / deltaTicks;
            }

            // Rounding down to a multiple of the step never exceeds minTicks, so the step is
            // always added and the first bar falls strictly after the start. Multiples are counted
            // in UTC ticks from DateTime.MinValue, so a 3 h step over 08:20 to 18:20 gives bars at
            // 09:00, 12:00, 15:00 and 18:00 UTC.
            long firstHour = minTicks - minTicks % deltaTicks;
            if(firstHour <= minTicks)
            {
                firstHour += deltaTicks;
            }

            // lastHour is at or below maxTicks and is pulled back only when it lands exactly on
            // it, which keeps bars off the right edge.
            long lastHour = maxTicks - maxTicks % deltaTicks;
            if(lastHour >= maxTicks)
            {
                lastHour -= deltaTicks;
            }

            long currentTicks = firstHour;
            while (currentTicks <= lastHour)
            {

                float x = FindXFromDate(new DateTime(currentTicks));

                XmlElement line = xmlDoc.CreateElement("line", svg.NamespaceURI);
                line.SetAttribute("x1", x.ToString());
                line.SetAttribute("y1", "0");
                line.SetAttribute("x2", x.ToString());
                line.SetAttribute("y2", (hGraph - axisXHeight).ToString());
                line.SetAttribute("stroke", "#BBBBBB");
                line.SetAttribute("stroke-width", "1");
                line.SetAttribute("stroke-linecap", "round");
                line.SetAttribute("stroke-dasharray", "1, 8");
                line.SetAttribute("fill", "none");
                svg.AppendChild(line);

                currentTicks += deltaTicks;
            }
        }

        /// <summary>
        /// Draws dotted horizontal grid lines with value labels strictly between minY and maxY.
        /// GetSvg draws the max label itself, and minY gets no label.
        /// </summary>
        private void AddHorizontalBarsForIntermediateValues(XmlDocument xmlDoc, XmlElement svg)
        {
            // Aims for about five intervals, then rounds the step. Below 0.5 it is cut to one
            // decimal (range 2 gives 0.4). Up to 1 it becomes 1. Above 10 it goes up to a multiple
            // of 10 (range 51 gives 10.2, then 20). Otherwise it is rounded to the nearest whole
            // number (range 12 gives 2.4, then 2).
            double deltaY = (maxY - minY) / 5.0;
            if (deltaY < 0.5)
            {
                deltaY = Math.Floor(deltaY * 10.0) / 10.0;
            }
            else if (deltaY <= 1)
            {
                deltaY = 1;
            }
            else if (deltaY > 10)
            {
                deltaY = Math.Ceiling(deltaY / 10.0) * 10.0;
            }
            else
            {
                deltaY = Math.Round(deltaY);
            }

            // C#'s % keeps the sign of minY. A positive minY is rounded down and then the step is
            // added (minY 7, step 2: 6, then 8). A negative one is rounded toward zero and is
            // already above minY (minY -7: -6).
            double firstVal = minY - minY % deltaY;
            if(firstVal <= minY)
            {
                firstVal += deltaY;
            }

            // Mirrors the step above so the last line stays strictly below maxY: maxY 20 with step
            // 4 lands on 20 and is pulled back to 16.
            double lastVal = maxY - maxY % deltaY;
            if(lastVal >= maxY)
            {
                lastVal -= deltaY;
            }

            double val = firstVal;
            while (val <= lastVal)
            {
                float y = FindYFromVal(Convert.ToDecimal(val));

                XmlElement line = xmlDoc.CreateElement("line", svg.NamespaceURI);
                line.SetAttribute("x1", (axisYWidth + 2).ToString());
                line.SetAttribute("y1", (hGraph - axisXHeight - y).ToString());
                line.SetAttribute("x2", wGraph.ToString());
                line.SetAttribute("y2", (hGraph - axisXHeight - y).ToString());
                line.SetAttribute("stroke", "#BBBBBB");
                line.SetAttribute("stroke-width", "1");
                line.SetAttribute("stroke-linecap", "round");
                line.SetAttribute("stroke-dasharray", "1, 8");
                line.SetAttribute("fill", "none");
                svg.AppendChild(line);

                XmlElement text = xmlDoc.CreateElement("text", svg.NamespaceURI);
                text.SetAttribute("x", "0");
                // The text baseline is 6 px below the line so the 12 px label sits roughly centred
                // on it.
                text.SetAttribute("y", (hGraph - axisXHeight - y + 6).ToString("0.##"));
                text.SetAttribute("fill", "#888888");
                text.SetAttribute("font-size", "12");
                text.SetAttribute("font-weight", "bold");
                text.InnerText = val.ToString("0.##") + unit;
                svg.AppendChild(text);

                val += deltaY;
            }
        }
    }
}

/*
 * Turns raw audit-trail values, stored as strings, into readable text, choosing the format from
 * the audited field. GetValue does the per-field conversion and never throws: any failure is
 * logged and shown as "?". GetUpdatedValue runs it on old and new values to show a change.
 * GetStringFromThreshold writes the six-part string that the threshold case splits back apart.
 */
using System;
using System.Text;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Utils
{

    public class AuditTrailFieldUtils
    {
        // enleve la formattage sur tous les différents types de données
        public static string GetValue(EnumAuditTrailField field, string value)
        {
            // Null maps to an empty string, which GetUpdatedValue uses to leave out a missing old
            // value.
            if (value == null)
            {
                return string.Empty;
            }
            // Fields not named in the switch keep the raw value unchanged.
            string val = value;

            try
            {
                // Par défaut, on suppose qu'on traite des données numériques
                switch (field)
                {
                    // Traitement des booléens => affichage Oui ou Non
                    case EnumAuditTrailField.MonitoredUnit_IsCofrac:
                    case EnumAuditTrailField.MonitoredUnit_HasPlanning:
                    case EnumAuditTrailField.MeasuringPoint_StartingIsHigh:
                    case EnumAuditTrailField.MeasuringPoint_EndingIsHigh:
                        // Only the exact string "1" counts as true; "0", "true" or any other text
                        // shows the no label.
                        val = value == "1" ? I18n.Get("common.lbl.yes") : I18n.Get("common.lbl.no");
                        break;

                    // Traitement des dates (bigint de .NET)
                    case EnumAuditTrailField.MeasuringPoint_StartDate:
                    case EnumAuditTrailField.MeasuringPoint_EndDate:
                        if (value != null)
                        {
                            // The stored number is a count of DateTime ticks, so "0" shows
                            // DateTime.MinValue; the text follows the current culture.
                            val = new DateTime(Convert.ToInt64(value)).ToString();
                        }
                        break;

                    // Traitement des secondes => format timespan
                    case EnumAuditTrailField.MeasuringPoint_DataloggingPeriodSec:
                    case EnumAuditTrailField.MeasuringPoint_NanoSpyConfig_TempoSecondes:
                    case EnumAuditTrailField.MeasuringPoint_DataloggingPeriodAlarmSec:
                        // Seconds become an h:m:s span, e.g. "90" gives 00:01:30; in the minutes
                        // case below, "90" gives 01:30:00.
                        val = (new TimeSpan(0, 0, Convert.ToInt32(value)).ToString());
                        break;

                    // Traitement des minutes => format timespan
                    case EnumAuditTrailField.MeasuringPoint_NanoSpyConfig_TempoHighMinutes:
                    case EnumAuditTrailField.MeasuringPoint_NanoSpyConfig_TempoLowMinutes:
                        val = new TimeSpan(0, Convert.ToInt32(value), 0).ToString();
                        break;

                    case EnumAuditTrailField.Batch_CommDefaultHours:
                        // Zero hours means no alarm; other values get the hours label appended
                        // directly, e.g. "12" plus the label.
                        if (value == "0")
                        {
                            val = I18n.Get("common.lbl.noAlarm");
                        }
                        else
                        {
                            val = value + I18n.Get("common.lbl.hours.1c");
                        }
                        break;

                    case EnumAuditTrailField.MeasuringPoint_Threshold:
                        // Expects type|isHigh|isCritical|value|tempo seconds|timeslot minutes; any
                        // other number of parts shows "-".
                        string[] thresholdDetail = value.Split('|');
                        if (thresholdDetail.Length == 6)
                        {
                            // The first part must be numeric text that fits a byte, or
                            // Convert.ToByte throws and the catch returns "?".
                            EnumThresholdType type = (EnumThresholdType)Convert.ToByte(thresholdDetail[0]);
                            bool isHigh = thresholdDetail[1] == "1";
                            bool isCritical = thresholdDetail[2] == "1";
                            string tValue = thresholdDetail[3];
                            string tTempo = thresholdDetail[4];
                            string tTimeslot = thresholdDetail[5];

                            StringBuilder sbThreshold = new StringBuilder();
                            sbThreshold.Append(I18n.GetThresholdName(type, isHigh, isCritical));
                            sbThreshold.Append(" ").Append(tValue).Append(" (");
                            sbThreshold.Append(new TimeSpan(0, 0, Convert.ToInt32(tTempo)).ToString());
                            sbThreshold.Append(" )");
                            // Continuous thresholds ignore the timeslot part; on another type,
                            // tempo "300" and timeslot "60" add 00:05:00 and 01:00:00.
                            if (type != EnumThresholdType.Continuous)
                            {
                                sbThreshold.Append(" ; ").Append(I18n.Get("threshold.timespan"));
                                sbThreshold.Append(" : ").Append(new TimeSpan(0,
                                    Convert.ToInt32(tTimeslot), 0).ToString());
                            }

                            val = sbThreshold.ToString();
                        }
                        else
                        {
                            val = "-";
                        }
                        break;

                    case EnumAuditTrailField.MeasuringPoint_NanoSpyConfig_ThresholdHigh:
                    case EnumAuditTrailField.MeasuringPoint_NanoSpyConfig_ThresholdLow:
                    case EnumAuditTrailField.MeasuringPoint_OfflineConfig_ThresholdHighV2:
                    case EnumAuditTrailField.MeasuringPoint_OfflineConfig_ThresholdLowV2:
                        val = value;
                        break;
                }

                // Keeps the result non-null even if a label lookup returned null.
                if (val == null)
                {
                    val = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and the field/value pair, then degrades to "?" instead of
                // propagating.
                Logger.Exception(ex);
                Logger.Debug(field + " : " + value);
                val = "?";
            }
            return val;
        }

        public static string GetUpdatedValue(EnumAuditTrailField field, string oldValue, string newValue)
        {
            // Shows the new value followed by the old one in parentheses, e.g. old "0" and new "1"
            // on a boolean field give the yes label then the no label in parentheses; an empty old
            // result leaves just the new value.
            string oV = GetValue(field, oldValue);
            string nV = GetValue(field, newValue);
            if (oV != "")
            {
                return string.Format("{0} ({1})", nV, oV);
            }
            return nV;
        }

        public static String GetStringFromThreshold(IThreshold threshold, Byte precision, String unit)
        {
            if (threshold == null)
            {
                return null;
            }
            // Booleans are written as "1"/"0" to match the checks in GetValue, and the value goes
            // through MeasureUtils.Format with the given precision and unit.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}",
                threshold.Type,
                threshold.IsHigh ? "1" : "0",
                threshold.IsCritical ? "1" : "0",
                MeasureUtils.Format(threshold.Value, precision, unit),
                threshold.TempoSecondes,
                threshold.TimeSlotMinutes);
        }

    }

}

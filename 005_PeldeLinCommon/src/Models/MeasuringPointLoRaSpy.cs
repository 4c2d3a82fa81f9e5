/*
 * Settings for one measuring point: device type, channel, datalogging, precision, ending type and
 * alarm mode, with high and low decimal thresholds that each have their own delay in seconds.
 */
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Models
{
    public class MeasuringPointLoRaSpy
    {
        public int DeviceType { get; set; }
        public int DeviceChannel { get; set; }
        public int Datalogging { get; set; }
        public byte Precision { get; set; }

        public EnumEndingType EndingType { get; set; }

        public EnumLoRaSpyAlarmMode AlarmMode { get; set; }

        public decimal ThresholdHighDecimal { get; set; }

        public int ThresholdHighTempoSec { get; set; }

        public decimal ThresholdLowDecimal { get; set; }

        public int ThresholdLowTempoSec { get; set; }
    }
}

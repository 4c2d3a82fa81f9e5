/*
 * Plain data holders for configuring a statistic report: a list of device types, each with its own
 * Selected flag, plus the chosen format, report name, recipient type and recipient mail text.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;
using System.Collections.Generic;


namespace PeldeLin.Common.Models
{
    public class ConfigStatisticReport
    {
        

        public List<DevTypes> DevTypes { get; set; }
        public IdAndName SelectedFormat { get; set; }
        public string Name { get; set; }
        public IdAndName SelectedRecipientType { get; set; }
        public string RecipientMails { get; set; }
    }

    public class DevTypes
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }
}

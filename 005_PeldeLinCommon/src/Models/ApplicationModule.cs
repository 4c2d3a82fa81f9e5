/*
 * Holds a module entry with an id, a display name and the minimum version and subscription levels.
 * The copy constructor rebuilds Name as a translated label from I18n. The enum constructor uses
 * the raw enum member name instead, so the two constructors can give different Name text for the
 * same module.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Models
{
    public class ApplicationModule : IdAndName
    {
        public ApplicationModule(ApplicationModule module)
        {
            this.Id = module.Id; 
            this.Name = I18n.GetEnum((EnumApplicationModule)module.Id);
            this.SubscriptionMin = module.SubscriptionMin;
            this.VersionMin = module.VersionMin;
        }

        /// <summary>
        /// Omitted arguments leave VersionMin and SubscriptionMin at zero.
        /// </summary>
        public ApplicationModule(EnumApplicationModule module, short versionMin = 0, EnumCustomerSubscription subscriptionMin = 0)
        {
            this.Id = (byte)module;
            this.Name = module.ToString();
            this.VersionMin = versionMin;
            this.SubscriptionMin = (byte)subscriptionMin;
        }

        public short VersionMin { get; set; }

        public byte SubscriptionMin { get; set; }
    }
}

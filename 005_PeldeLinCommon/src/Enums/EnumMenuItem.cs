/*
 * Menu sections identified by int. Project menus run from 0 to 8, and a separate block from 200 to
 * 208 runs from Distributors to Exports.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumMenuItem : int
    {
        Other = 0,
        Monitoring = 1,
        System = 2,
        Analysis = 3,
        Config = 4,
        Maintenance = 5,
        Users = 6,
        Fdck = 7,
        Metrology = 8,
        Distributors = 200,
        Search = 201,
        News = 202,
        LoRaSpyManagement = 203,
        Supervisor = 204,
        Customers = 205,
        Documents = 206,
        SpottedCustomers = 207,
        Exports = 208,
    }
}

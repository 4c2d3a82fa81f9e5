/*
 * Converts temperatures to and from kelvin, and passes values in any other unit through unchanged.
 * For example, 0 °C gives 273.15 K and 212 °F gives 373.15 K.
 */
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Utils
{
    public static class UnitUtils
    {
        public static double ToKelvin(double val, short unitId)
        {
            // The unit id is narrowed to a byte before the enum cast, so only its low 8 bits
            // select the unit.
            EnumUnit unit = (EnumUnit)(byte)unitId;
            if (unit == EnumUnit.TemperatureCelsius)
                return (val + 273.15); 
            if (unit == EnumUnit.TemperatureFahrenheit)
                return ((val - 32) / 1.8 + 273.15);
            return (val);
        }

        public static double FromKelvin(double val, short unitId)
        {
            EnumUnit unit = (EnumUnit)(byte)unitId;
            if (unit == EnumUnit.TemperatureCelsius)
                return (val - 273.15);
            if (unit == EnumUnit.TemperatureFahrenheit)
                return ((val - 273.15) * 1.8 + 32);
            return (val);
        }
    }
}

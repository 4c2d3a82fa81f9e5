namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Mise en forme des mesures
    /// </summary>
    public static class MeasureUtils
    {
        /// <summary>
        /// Valeur avec le nombre de décimales demandé, suivie de l'unité
        /// </summary>
        public static string Format(decimal value, byte precision, string unit)
        {
            return value.ToString("F" + precision) + unit;
        }
    }
}

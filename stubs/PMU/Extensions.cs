// Stand-in for the PMU.Core library (not served by any registry): string conversions.
namespace PMU.Core
{
    public static class Extensions
    {
        public static int ToInt(this string value, int defaultValue = 0)
        {
            return int.TryParse(value, out int result) ? result : defaultValue;
        }

        public static bool ToBool(this string value)
        {
            if (value == null)
                return false;
            value = value.Trim();
            return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}

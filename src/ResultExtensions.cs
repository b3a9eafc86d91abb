using System;
using System.Globalization;

/// <summary>
/// Reads a value that came out of JSON (a string, a number, a bool) as text or as a whole number.
/// </summary>
public static class ResultExtensions
{
    /// <summary>
    /// Null gives an empty string.
    /// </summary>
    public static string ResultToString(this object i_Result)
    {
        return Convert.ToString(i_Result, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Numbers and numeric text; anything else throws.
    /// </summary>
    public static long ResultToLong(this object i_Result)
    {
        return Convert.ToInt64(i_Result, CultureInfo.InvariantCulture);
    }
}

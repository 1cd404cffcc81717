/*
 * Distance units Kilometer, Mile and Meter, numbered 0, 1 and 2 by default.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public enum Metric
    {
        Kilometer,
        Mile,
        Meter
    }
}

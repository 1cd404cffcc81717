/*
 * Read-only pair of doubles giving the Latitude and Longtitude of a position.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface ILocationPosition
    {
        double Latitude { get; }
        double Longtitude { get; }
    }
}

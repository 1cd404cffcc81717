/*
 * Computes the great-circle distance between two positions with the spherical law of cosines,
 * first in statute miles and then scaled to the requested unit.
 */
using System;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Extensions
{
    public static class AdditionalExtensions
    {
        public static double GetDistanceTo(this ILocationPosition currentPosition, ILocationPosition position, Metric metric)
        {



                // Degrees are turned into radians, and the cosine of the central angle is built as
                // sin·sin plus cos·cos times the cosine of the longitude difference.
                double
                  lat1Rad = (Math.PI * currentPosition.Latitude) / 180,
                  lat2Rad = (Math.PI * position.Latitude) / 180,
                  dLong = currentPosition.Longtitude - position.Longtitude,
                  dLongRad = (Math.PI * dLong) / 180,
                  distance = Math.Sin(lat1Rad) * Math.Sin(lat2Rad) + Math.Cos(lat1Rad) * Math.Cos(lat2Rad) * Math.Cos(dLongRad);

                distance = Math.Acos(distance);

                distance = (distance * 180) / Math.PI;
                // Each degree of arc counts as 60 nautical miles of 1.1515 statute miles, so one
                // degree gives about 69.09 miles.
                distance = distance * 60 * 1.1515;

                switch (metric)
                {
                    case Metric.Kilometer:
                        return distance * 1.609344;
                    case Metric.Mile:
                        return distance;
                    case Metric.Meter:
                        return distance * 1609.344;
                    // Any other metric value falls back to miles.
                    default:
                        return distance;
                }
        }
    }
}

using System;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Extensions
{
    public static class AdditionalExtensions
    {
        public static double GetDistanceTo(this ILocationPosition currentPosition, ILocationPosition position, Metric metric)
        {



                double
                  a1 = (Math.PI * currentPosition.Latitude) / 180,
                  a2 = (Math.PI * position.Latitude) / 180,
                  dLong = currentPosition.Longtitude - position.Longtitude,
                  dLongRad = (Math.PI * dLong) / 180,
                  deltaLatitude = Math.Sin(a1) * Math.Sin(a2) + Math.Cos(a1) * Math.Cos(a2) * Math.Cos(dLongRad);

                deltaLatitude = Math.Acos(deltaLatitude);

                deltaLatitude = (deltaLatitude * 180) / Math.PI;
                deltaLatitude = deltaLatitude * 60 * 1.1515;

                var PositionDifference = deltaLatitude;

                switch (metric)
                {
                    case Metric.Kilometer:
                        return PositionDifference * 1.609344;
                    case Metric.Mile:
                        return PositionDifference;
                    case Metric.Meter:
                        return PositionDifference * 1609.344;
                    default:
                        return PositionDifference;
                }
        }
    }
}

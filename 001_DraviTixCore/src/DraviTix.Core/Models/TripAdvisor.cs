/*
 * A rating summary: average stars as a double, total review count, a count for each star level
 * from five to one, and the review list itself.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class TripAdvisor : ITripAdvisor
    {
        public double AvgStar { get; set; }
        public int ReviewCount { get; set; }
        public int FiveStar { get; set; }
        public int FourStar { get; set; }
        public int ThreeStar { get; set; }
        public int TwoStar { get; set; }
        public int OneStar { get; set; }
        public List<IReview> Reviews { get; set; }
    }
}

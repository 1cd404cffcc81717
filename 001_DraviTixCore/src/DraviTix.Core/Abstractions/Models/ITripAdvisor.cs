/*
 * Rating summary: an average star value, a review count, separate counts for five down to one
 * star, and the list of reviews.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface ITripAdvisor
    {
        double AvgStar { get; }
        int ReviewCount { get; }
        int FiveStar { get; }
        int FourStar { get; }
        int ThreeStar { get; }
        int TwoStar { get; }
        int OneStar { get; }
        List<IReview> Reviews { get; }
    }
}

/*
 * An IWebPost that also carries a settable list of image URL strings.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IWebPostSlider : IWebPost
    {
        List<string> ImageUrls { get; set; }
    }
}

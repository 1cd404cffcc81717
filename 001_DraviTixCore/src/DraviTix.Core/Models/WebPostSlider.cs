/*
 * A WebPost with the image URLs found in its slider.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class WebPostSlider : WebPost, IWebPostSlider
    {
        public List<string> ImageUrls { get; set; }
    }
}

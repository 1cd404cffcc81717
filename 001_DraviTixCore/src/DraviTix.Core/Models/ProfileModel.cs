/*
 * Settable implementation of IProfileModel with an Id, a MenuName and an ImageName.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class ProfileModel : IProfileModel
    {
        public int Id { get; set; }
        public string MenuName { get; set; }
        public string ImageName { get; set; }
    }
}

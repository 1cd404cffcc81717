/*
 * Read-only profile menu entry with a numeric Id, a MenuName and an ImageName.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IProfileModel
    {
        int Id { get; }
        string MenuName { get; }
        string ImageName { get; }
    }
}

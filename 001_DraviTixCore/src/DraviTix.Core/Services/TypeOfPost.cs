/*
 * Lists two post kinds; normal has value 0 and is GetPostAsync's default.
 */
namespace DraviTix.Core.Services
{
    public enum TypeOfPost
    {
        normal,
        news
    }
}

namespace DraviTix.Core.Abstractions.Services
{
    public interface ICachedNewsService
    {
        bool Cached { get; set; }
    }
}

namespace DraviTix.Core.Abstractions.Services
{
    public interface ISearchService
    {
    }
}

/*
 * Synchronously returns the web post for the given Tag string.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface IStaticMenuItemService
    {
        IWebPost GetStaticMenuItem(string Tag);
    }
}

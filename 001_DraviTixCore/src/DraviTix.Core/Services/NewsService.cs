/*
 * Loads active news for the current language from the "all/news" endpoint and splits it by page id
 * into the world-about-us set and the remaining latest news. Every public method goes back through
 * GetNewsAsync(), so each call fetches again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Clients;
using DraviTix.Core.Clients.Parameters;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;

namespace DraviTix.Core.Services
{
	public class NewsService : INewsService
	{
		public async Task<IEnumerable<INews>> GetNewsAsync()
		{
			var data = (await new DraviTixClient().GetDataAsync("all/news", new LanguageParameter())).JsonAs<NewsDTO>();
			var lang = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();
			// Items whose Active converts to false are dropped. The public URL is built from the
			// current language code and the item's slug.
			return data.Data.Where(x => System.Convert.ToBoolean(x.Active))
							.Select(x => new News
							{
								Id = x.Id,
								Title = x.Title,
							    URL = "http://dravitix.example/" + lang + "/news/" + x.Slug,
								ImageUrl = x.Img,
								Summary = x.Summary,
								Content = x.Text,
								PageIds = x.Pages.Select(z => z.PageId).ToArray()
							})
							.ToList();
		}
	
		public async Task<IEnumerable<INews>> GetNewsAsync(int pageId)
		{
			return (await GetNewsAsync()).Where(x => x.PageIds.Contains(pageId)).ToList();
		}
	
		public const int WORLD_ABOUT_US_PAGE_ID = 14;
	
		public async Task<IEnumerable<INews>> GetWorldAboutUs()
		{
			return await GetNewsAsync(WORLD_ABOUT_US_PAGE_ID);
		}
	 
		public async Task<IEnumerable<INews>> GetLatestNews()
		{
			// This is the complement of GetWorldAboutUs, so each active item lands in exactly one
			// of the two groups.
			return (await GetNewsAsync()).Where(x => !x.PageIds.Contains(NewsService.WORLD_ABOUT_US_PAGE_ID)).ToList();
		}
	 
		public async Task<IEnumerable<IGroupedNews>> GetGroupedNews()
		{
			var data = new List<IGroupedNews>();
	
			// Both groups come from two separate sequential fetches and are always returned in
			// this order.
			data.Add(new GroupedNews { Title = "World About US", News = await GetWorldAboutUs() });
	
			data.Add(new GroupedNews { Title = "Latest News", News = await GetLatestNews() });
	
			return data;
		}
	}
}

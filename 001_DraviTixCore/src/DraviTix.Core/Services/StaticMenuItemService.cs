/*
 * Returns a static menu page, chosen by tag, from a bundled JSON document picked by the current UI
 * language, as a WebPost. English and Georgian each have their own JSON, and any other language
 * uses MenuItemsJsonRu. Title, image URL and content are copied straight from the matching item.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace DraviTix.Core.Services
{
    public class StaticMenuItemService : IStaticMenuItemService
    {
        public IWebPost GetStaticMenuItem(string Tag)
        {       
            string json;
            if (WordsOptions.Instance.CurrentLanguage == Language.English)
            {
                json = Words.MenuItemsJson;
            }
            else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
            {
                json = Words.MenuItemsJsonKa;
            }
            else
            {
                json = Words.MenuItemsJsonRu;
            }
            MenuItemsDTO MenuItems = json.JsonAs<MenuItemsDTO>();
   
                WebPost post = new WebPost();
                // The tag must match exactly, because object.Equals on strings is a case-sensitive
                // ordinal comparison. If several items share a tag, the first one wins.
                MenuItemDTO Item = MenuItems.MenuItems.FirstOrDefault(x => { return object.Equals(x.Tag, Tag); });

                post.Title = Item.Title;
                post.ImageUrl = Item.ImageUrl;
                post.Body = Item.Content;
                
                return post;
        }
    }
}

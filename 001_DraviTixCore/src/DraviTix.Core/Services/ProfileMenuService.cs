/*
 * Builds the fixed four-entry profile menu, with ids 1 to 4, localized titles from Words and image
 * file names. A new list is created on every call, so a caller can change it without affecting
 * later calls.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Models;
using DraviTix.Core.Translations;
using System.Collections.Generic;

namespace DraviTix.Core.Services
{
	public class ProfileMenuService : IProfileMenusService
	{
		public List<IProfileModel> GetProfileMenus ()
		{
			return new List<IProfileModel> {
			new ProfileModel {Id = 1, MenuName = Words.Favorites, ImageName = "Favorites.png" },
			new ProfileModel {Id = 2, MenuName = Words.NotificationChoice, ImageName = "Notifications.png"},
			new ProfileModel {Id = 3, MenuName = Words.ChangePassword, ImageName = "changePassword.png"},
			new ProfileModel {Id = 4, MenuName = Words.SignOut, ImageName = "LogoutFromMenu.png" }
			};
		}

	}
}

/*
 * Supplies the reasons shown to users. GetReasonsAsync fetches them from the "all/reasons"
 * endpoint with the language parameter, filters and orders them, and maps each DTO to a Reason.
 * Three private methods also hold fixed English, Georgian and Russian lists of the same ten
 * reasons, all with empty content.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Clients;
using DraviTix.Core.Clients.Parameters;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Core.Services
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class ReasonService : IReasonService
    {
		/// <summary>
		/// Unlike the three fixed lists, titles and images here come from the server and depend on
		/// the language sent in LanguageParameter.
		/// </summary>
		public async Task<IEnumerable<IReason>> GetReasonsAsync()
		{
			var data = (await new DraviTixClient().GetDataAsync("all/reasons", new LanguageParameter())).JsonAs<Services.DTO.ReasonsDTO>();

			// Only entries whose Active is exactly 1 survive. OrderBy is stable, so reasons that
			// share an Order value keep the server's order. The DTO's Summary becomes Content and
			// Image becomes ImageUrl.
			return data.Data
							.Where(x => x.Active == 1)
							   .OrderBy(x => x.Order)
							   .Select(x => new Reason
							   {
								   Id = x.Id,
								   Title = x.Title,
								   Content = x.Summary,
							   	   ImageUrl = x.Image
							   })
							.ToList();

		}

		IEnumerable<IReason> GetEnReasons()
		{
			// The ten ids run 11, 7, 6, 5, 13, 8, 9, 12, 10, 14, which is not sorted by id, and
			// Content is always an empty string.
			return new List<IReason>
			{
				new Reason{Id=11,  Title = "Diversity Of Nature",ImageUrl="http://dravitix.example/img/reason-7.jpg",Content="" },
				new Reason{Id=7,  Title = "Adjarian Cuisine",ImageUrl="http://dravitix.example/file-manager/files/shares/10%20Reasons/5a5095dfae0ae.PNG",Content=""},
				new Reason{Id=6,  Title = "Georgian Wine",ImageUrl="http://dravitix.example/img/reason-2.jpg",Content=""},
				new Reason{Id=5,  Title = "Cultural Monuments",ImageUrl="http://dravitix.example/img/reason-1.jpg",Content=""},
				new Reason{Id=13 , Title = "Belretor",ImageUrl="http://dravitix.example/img/reason-9.jpg",Content=""},
				new Reason{Id=8,  Title = "Restricted Areas",ImageUrl="http://server6.intermedia.ge/pictures/medium/529/529818.jpg?/mtiralas-erovnuli-parki.jpg",Content="" },
				new Reason{Id=9,  Title = "Botanical Garden",ImageUrl="http://dravitix.example/file-manager/files/shares/10%20Reasons/5a509edc45c2a.jpg",Content="" },
				new Reason{Id=12, Title = "Dolphinarium Belretor",ImageUrl="http://dravitix.example/img/reason-8.jpg",Content="" },
				new Reason{Id=10,  Title = "Belretor Boulevard",ImageUrl="https://metronome.ge/wp-content/uploads/2017/01/fb59ecbfba3d.jpg", Content=""},
				new Reason{Id=14,  Title = "Long Sea Season",ImageUrl="http://dravitix.example/img/slider-image.jpg",Content=""}

			};

		}

		IEnumerable<IReason> GetGeReasons()
		{
			// This Georgian counterpart has the same ids in the same order and the same image URL
			// for each id. An entry can therefore be matched across languages either by Id or by
			// position.
			return new List<IReason>
			{
				new Reason{Id=11,  Title = "მთიანი აჭარა",ImageUrl="http://dravitix.example/img/reason-7.jpg",Content="" },
				new Reason{Id=7,  Title = "აჭარული სამზარეულო",ImageUrl="http://dravitix.example/file-manager/files/shares/10%20Reasons/5a5095dfae0ae.PNG" ,Content=""},
				new Reason{Id=6, Title = "ქართული ღვინო",ImageUrl="http://dravitix.example/img/reason-2.jpg",Content=""},
				new Reason{Id=5, Title = "კულტურული ძეგლები",ImageUrl="http://dravitix.example/img/reason-1.jpg" ,Content=""},
				new Reason{Id=13,  Title = "ბათუმი",ImageUrl="http://dravitix.example/img/reason-9.jpg",Content="" },
				new Reason{Id=8,  Title = "დაცული ტერიტორიები",ImageUrl="http://server6.intermedia.ge/pictures/medium/529/529818.jpg?/mtiralas-erovnuli-parki.jpg",Content=""},
				new Reason{Id=9,  Title = "ბოტანიკური ბაღი",ImageUrl="http://dravitix.example/file-manager/files/shares/10%20Reasons/5a509edc45c2a.jpg",Content="" },
				new Reason{Id=12,  Title = "ბათუმის დელფინარიუმი",ImageUrl="http://dravitix.example/img/reason-8.jpg",Content="" },
				new Reason{Id=10,  Title = "ბათუმის ბულვარი",ImageUrl="https://metronome.ge/wp-content/uploads/2017/01/fb59ecbfba3d.jpg", Content=""},
				new Reason{Id=14,  Title = "ზღვის სეზონი",ImageUrl="http://dravitix.example/img/slider-image.jpg",Content=""}
			};

		}

		IEnumerable<IReason> GetRuReasons()
		{
			// The Russian counterpart is aligned with the other two lists by id, position and
			// image. Like them it makes no network call and builds a new list each time it runs.
			return new List<IReason>
			{
				new Reason{Id=11,  Title = "Горная Аджария",ImageUrl="http://dravitix.example/img/reason-7.jpg",Content="" },
				new Reason{Id=7,  Title = "Аджарская кухня",ImageUrl="http://dravitix.example/file-manager/files/shares/10%20Reasons/5a5095dfae0ae.PNG" ,Content=""},
				new Reason{Id=6, Title = "Грузинское вино",ImageUrl="http://dravitix.example/img/reason-2.jpg",Content=""},
				new Reason{Id=5, Title = "Культурные достопримечательности",ImageUrl="http://dravitix.example/img/reason-1.jpg" ,Content=""},
				new Reason{Id=13,  Title = "БАТУМИ",ImageUrl="http://dravitix.example/img/reason-9.jpg",Content="" },
				new Reason{Id=8,  Title = "Заповедники",ImageUrl="http://server6.intermedia.ge/pictures/medium/529/529818.jpg?/mtiralas-erovnuli-parki.jpg",Content=""},
				new Reason{Id=9,  Title = "Ботанический сад",ImageUrl="http://dravitix.example/file-manager/files/shares/10%20Reasons/5a509edc45c2a.jpg",Content="" },
				new Reason{Id=12,  Title = "Батумский дельфинариум",ImageUrl="http://dravitix.example/img/reason-8.jpg",Content="" },
				new Reason{Id=10,  Title = "Батумский бульвар",ImageUrl="https://metronome.ge/wp-content/uploads/2017/01/fb59ecbfba3d.jpg", Content=""},
				new Reason{Id=14,  Title = "Морской сезон",ImageUrl="http://dravitix.example/img/slider-image.jpg",Content=""}
			};

		}
	}
}

/*
 * Builds a fixed set of mock memorial titles for users and alliances and serves lookups and random
 * picks from them. Each category in Categories yields five grades. Ids, names and descriptions are
 * derived from the category, the grade and whether the title is for a user or an alliance. Both
 * title sets are lazy iterators, so every enumeration by GetMemorialTitle or Choice builds new
 * MemorialTitleDetail objects.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
	internal class MemorialTitleMock
	{
		private static MemorialTitleCategory[] Categories = {
			new MemorialTitleCategory() { Id = 4, UserCategory = "食料収集", AllianceCategory = "食料収集" },
			new MemorialTitleCategory() { Id = 9, UserCategory = "モンスター討伐", AllianceCategory = "モンスター討伐" },
		};
		/// <summary>
		/// Indexed by grade minus one, so the array needs at least GradeMax entries; {0} is the
		/// category name and {1} the suffix.
		/// </summary>
		private static string[] NameFormat = {"初級{0}{1}", "中級{0}{1}", "上級{0}{1}", "超級{0}{1}", "神級{0}{1}"};
		/// <summary>
		/// Index 0 is used for user titles, index 1 for alliance titles.
		/// </summary>
		private static string[] Suffix = {"家", "国家"};

		private class MemorialTitleCategory
		{
			public int Id { get; set; }
			public string UserCategory { get; set; }
			public string AllianceCategory { get; set; }
		}
		private const int GradeMax = 5;
		
		public IEnumerable<MemorialTitleDetail> UserMemorialTitles { get; }
		public IEnumerable<MemorialTitleDetail> AllianceMemorialTitles { get; }

		public MemorialTitleMock()
		{
			UserMemorialTitles = CreateMemorialTitles(isUser: true);
			AllianceMemorialTitles = CreateMemorialTitles(isUser: false);
		}

		private static IEnumerable<MemorialTitleDetail> CreateMemorialTitles(bool isUser)
		{
			// The offset keeps user ids below alliance ids, so each set's ids stay distinct from
			// the other's.
			var startId = isUser ? 1 : 10_001;
			foreach (var category in Categories)
			{
				foreach (var item in CreateMemorialTitlesInternal(startId, category, isUser))
				{
					yield return item;
				}
			}
		}

		private static IEnumerable<MemorialTitleDetail> CreateMemorialTitlesInternal(int baseId, MemorialTitleCategory category, bool isUser)
		{
			for (var grade = 1; grade <= GradeMax; ++grade)
			{
				// Example: user, category 4, grade 1 gives 1 + 40 + 0 = 41, and grade 5 gives 45;
				// the same alliance category gives 10041 to 10045.
				var id = baseId + category.Id * 10 + grade - 1;
				var categoryId = category.Id;
				var priority = grade;
				yield return new MemorialTitleDetail(
				    new MemorialTitleOutline(id, categoryId, priority,
				        isAlliance: isUser ? (bool?)null : true,
				        name: CreateName(grade - 1, category, isUser),
				        gameCenterAchivementId: null,
				        googlePlayGamesAchivementId: null),
				    description: CreateDescription(grade - 1, category, isUser),
				    isNew: null);
			}
		}

		private static string CreateName(int index, MemorialTitleCategory category, bool isUser)
		{
			var suffixIndex = isUser ? 0 : 1;
			var categoryName = isUser ? category.UserCategory : category.AllianceCategory;
			return string.Format(NameFormat[index], categoryName, Suffix[suffixIndex]);
		}

		private static string CreateDescription(int index, MemorialTitleCategory category, bool isUser)
		{
			return "ある条件を満たすと" + CreateName(index, category, isUser) + "になる";
		}

		public MemorialTitleDetail GetMemorialTitle(int id, bool isUser)
		{
			// First throws if no title in the chosen set has the id.
			return isUser
				? UserMemorialTitles.First(x => x.Outline.Id == id)
				: AllianceMemorialTitles.First(x => x.Outline.Id == id);
		}

		public MemorialTitleOutline Choice(bool isUser, System.Random random)
		{
			// Next(100) returns 0 to 99, so values 71 to 99 give null; that is 29 of the 100
			// values.
			if (random.Next(100) > 70)
			{
				return null;
			}
			return isUser
				? UserMemorialTitles.ElementAt(random.Next(UserMemorialTitles.Count())).Outline
				: AllianceMemorialTitles.ElementAt(random.Next(AllianceMemorialTitles.Count())).Outline;
		}
    }
}

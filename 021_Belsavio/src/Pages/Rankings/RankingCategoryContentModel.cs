/*
 * Builds one ranking category for the list view from a RankingOutline. It copies the outline's
 * name and id, stores the detail quantity, and wraps at most the outline's first three top
 * rankings as view content models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Views.Ranking;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Rankings
{
    public class RankingCategoryContentModel
    {
        public string Name { get; private set; }
        public Views.Ranking.RankingContentModel[] ContentModels { get; private set; }
        public int RankingId { get; private set; }
        // 詳細画面で表示するランキングの配列の要素数
        public int DetailViewQuantity { get; private set; }

        public RankingCategoryContentModel(RankingOutline outline, int detailViewQuantity)
        {
            Name = outline.Name;
            RankingId = outline.Id;
            DetailViewQuantity = detailViewQuantity;
            // With null or empty TopRankings, ContentModels stays null. Otherwise Take(3) caps the
            // count, so five rankings give three models and two give two; ToArray runs the lazy
            // ToContentModel at once.
            if (outline.TopRankings !=null && outline.TopRankings.Count() > 0)
                ContentModels = ToContentModel(outline.TopRankings.Take(3), outline.RankingType).ToArray();
        }

        IEnumerable<Views.Ranking.RankingContentModel> ToContentModel(IEnumerable<Ranking> rankings, RankingTarget type)
        {
            foreach (var ranking in rankings)
                yield return new Views.Ranking.RankingContentModel((IRanking)ranking, true);
        }
    }
}

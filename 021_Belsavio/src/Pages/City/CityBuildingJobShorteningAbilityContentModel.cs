/*
 * Holds one job shortening ability value, fixed by the internal constructor.
 * CityBuildingJobShorteningAbilityContent reads it to choose its button.
 */
using System.Linq.Expressions;
using WelneLio;
using WelneLio.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Reactive;

namespace Belsavio.Pages.City
{
	public class CityBuildingJobShorteningAbilityContentModel
	{
        internal CityBuildingJobShorteningAbilityContentModel(JobShorteningAbility jobShorteningAbility)
        {
            JobShorteningAbility = jobShorteningAbility;
        }

        public JobShorteningAbility JobShorteningAbility { get; private set; }
    }
}

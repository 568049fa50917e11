/*
 * Shared base for rally-attack list entries that holds the header, background, progress slider and
 * the attacking and defending member panels that derived views fill, and switches the header
 * between the rallying and marching looks.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using WelneLio.Common;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Pages.AllianceOperation
{
	public class AllianceOperationRallyAttackContentBase
		: CommonView
	{
		#region Settings



		#endregion Settings


		#region Implementations



		[SerializeField]
		protected Image _backgroundImage = null;

		[SerializeField]
		protected GameObject _backgroundEffectGroup = null;

		[SerializeField]
		protected Text _headerText = null;

		[SerializeField]
		protected Image _headerImage = null;

		[SerializeField]
		protected List<Sprite> _headerSprites = null;

		[SerializeField]
		protected Slider _progressSlider = null;

		[SerializeField]
		protected Text _progressSliderText = null;

		[SerializeField]
		protected AllianceOperationRallyAttackUserContent _attackUserContent = null;

		[SerializeField]
		protected AllianceOperationRallyAttackUserContent _defenseUserContent = null;

		/// <summary>
		/// True shows the rallying text and the first sprite on a background tinted to 0.4 grey
		/// with effects hidden; false shows marching and the second sprite on white with effects
		/// shown, so _headerSprites needs at least two entries.
		/// </summary>
		protected void SetIsMarshalingInternal(bool value)
		{
			_headerText.text = value ? ScriptLocalization.TermDefinition_AllianceOperationRallyAttackContentBase.Rallying : ScriptLocalization.TermDefinition_AllianceOperationRallyAttackContentBase.Marching;
			_headerImage.sprite = value ? _headerSprites[0] : _headerSprites[1];
			_backgroundImage.color = value ? new UnityEngine.Color(0.4f, 0.4f, 0.4f, 1.0f) : UnityEngine.Color.white;
			_backgroundEffectGroup.SetActive(!value);
		}

		#endregion Implementations
	}
}

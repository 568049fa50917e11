/*
 * HeroSelectionResult is a read-only record of a chosen hero: the master id, its template and the
 * item's position in the list. StartupHeroSelectionContentModel wraps one ValiantTemplateMaster
 * and its index, and produces such a record from the master's id and default template.
 */
using System;
using System.Linq;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Startup
{
	/// <summary>
	/// 
	/// StartupHeroSelectionContentModelで決定したデータを受け渡すためのクラス.
	/// 
	/// </summary>
	public class HeroSelectionResult
	{
		public HeroSelectionResult(int id, IValiantTemplate template, int index)
		{
			this.TemplateId = id;
			this.Template = template;
			this.Index = index;
		}
		public int TemplateId { get; private set; }
		public IValiantTemplate Template { get; private set; }
		public int Index { get; private set; }
	}

	public class StartupHeroSelectionContentModel
	{
		private ValiantTemplateMaster _master;

		public StartupHeroSelectionContentModel(ValiantTemplateMaster m, int index)
		{
			this._master = m;
			this.Index = index;
		}

		/// <summary>
		/// バリアントテンプレート
		/// </summary>
		public ValiantTemplate Template
		{
			get
			{
				return this._master.DefaultTemplate;
			}
		}

		public int Index { get; private set; }

		public HeroSelectionResult Result
		{
			get
			{
				// Each read builds a new object, so two reads give distinct instances that hold
				// the same values.
				return new HeroSelectionResult(this._master.Id, this.Template, this.Index);
			}
		}
	}
}

/*
 * Serves as the view model for the node detail dialog. It holds the node content model, builds one
 * grade row per grade master, and keeps each row's current-grade mark in step when the node raises
 * a Grade change. The change handler attached in the constructor is removed through Disposables.
 */
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Linq;
using GeneratedCommon.Data;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using UnityEngine;
using UniRx;
using System.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio
{
	public class AbilityNodeDetailDialogModel : DisposeOnDetachingBindableBase
	{
		AbilityTreeNodeContentModel _nodeContentModel;
		public AbilityTreeNodeContentModel NodeContentModel
		{
			get
			{
				return _nodeContentModel;
			}
			private set
			{
				this.SetProperty(ref _nodeContentModel, value);
			}
		}
		public AbilityNodeDetailGradeContentModel[] GradeContentModels { get; private set; }

		public AbilityNodeDetailDialogModel(AbilityTreeNodeContentModel nodeContentModel)
		{
			NodeContentModel = nodeContentModel;
			NodeContentModel.PropertyChanged += OnNodeChanged;
			Disposables.Add(Disposable.Create(() =>
			{
				NodeContentModel.PropertyChanged -= OnNodeChanged;
			}));

			// Grades are numbered from 1 in master order. For example, with three masters and
			// current grade 2, rows 1, 2 and 3 are built and only row 2 is marked current.
			GradeContentModels = ToGradeContentModel(nodeContentModel.Node.Info.Master.Grades, nodeContentModel.Grade.Current).ToArray();
		}

		IEnumerable<AbilityNodeDetailGradeContentModel> ToGradeContentModel(IEnumerable<AbilityGradeMaster> masters, int currentGrade)
		{
			int grade = 1;
			foreach(var master in masters)
			{
				yield return new AbilityNodeDetailGradeContentModel(master, grade, grade == currentGrade);
				grade++;
			}
		}

		void OnNodeChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Grade":
					// Each row gets the new current grade and updates itself. The array is not
					// rebuilt, so the number of rows stays as it was at construction.
					foreach(var content in GradeContentModels)
					{
						content.UpdateGrade(NodeContentModel.Grade.Current);
					}
					break;
			}
		}
	}
}

/*
 * Binds a view to SoldierDetailLevelParameterContentModel. The attribute and the explicit
 * DataContextType property both report that type, and ViewModel casts the current DataContext to
 * it. Startup runs OnStart once the base class has started.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using WelneLio.Unity;
using Belsavio.UI;
using Belsavio.Models;
using Belsavio.DataModels;
using Belsavio.Common;
using UniRx;
using TaskNavigation;

namespace Belsavio.Pages.Soldier
{
    [DataContextType(typeof(SoldierDetailLevelParameterContentModel))]
    public class SoldierDetailLevelParameterContent : CommonView, IDataContextType
    {
        public SoldierDetailLevelParameterContent()
        {
        }
        System.Type IDataContextType.DataContextType
        {
            get { return typeof(SoldierDetailLevelParameterContentModel); }
        }

        public SoldierDetailLevelParameterContentModel ViewModel
        {
            // A DataContext of another type makes this cast throw InvalidCastException, while a
            // null DataContext gives null.
            get { return (SoldierDetailLevelParameterContentModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;
            });
            if (ViewModel != null)
            {}
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            // Runs after base.StartInternal, so the DataContextChanged subscription is made only
            // once the base start-up has finished.
            OnStart();
        }
    }

    public class SoldierDetailLevelParameterContentModel
    {}
}

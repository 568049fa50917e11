/*
 * Base view that exposes next, previous and delete requests as observables. Derived views push
 * null into the protected subjects, and owners subscribe through the public properties, since only
 * the event itself carries meaning.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using UnityEngine;
using UnityEngine.UI;

using WelneLio.UI.Controls;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailViewBase : CommonView
    {
        protected Subject<Null> _onNextButton = new Subject<Null>();
        protected Subject<Null> _onPreviousButton = new Subject<Null>();
        protected Subject<Null> _deleteReport = new Subject<Null>();

        public ReportDetailViewBase()
        {
        }

        public IObservable<Null> NextTapped => _onNextButton;
        public IObservable<Null> PreviousTapped => _onPreviousButton;
        public IObservable<Null> DeleteReport => _deleteReport;
    }
}

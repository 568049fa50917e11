/*
 * Checks that the expedition area group dialog model, fed as an observer the way its dialog would
 * feed it, passes on only a real group, always as a Select result, and forwards completion to its
 * subscriber.
 */
using System;
using System.Collections.Generic;
using Belsavio.DataModels;
using Belsavio.Pages.Expedition;
using Xunit;

namespace Belsavio.Tests
{
    // The expedition dialog models' own rules.
    public class ExpeditionPagesTests
    {
        [Fact]
        public void AreaGroupSelectionSendsOnlyASelectedGroup()
        {
            // The cast picks the constructor overload that takes an ExpeditionModel; the model
            // gets none.
            var model = new ExpeditionAreaGroupSelectionDialogModel((Belsavio.Models.ExpeditionModel)null);
            var sent = new List<ExpeditionAreaGroupMaster>();
            var completed = false;
            model.Subscribe(x => { Assert.Equal(ExpeditionAreaGroupSelectionDialogModel.ReturnMode.Select, x.Result); sent.Add(x.AreaGroupMaster); }, () => completed = true);
            var dialog = (IObserver<object>)model;
            // The close button closes the dialog with null: nothing is selected.
            dialog.OnNext(null);
            Assert.Empty(sent);
            var group = new ExpeditionAreaGroupMaster(2, "area", 0, new ExpeditionAreaMaster[0]);
            // A real group is sent on as soon as it arrives.
            dialog.OnNext(group);
            dialog.OnCompleted();
            Assert.Equal(new[] { group }, sent);
            Assert.True(completed);
        }
    }
}

using Belsavio.Pages.Smithy;
using WelneLio.ComponentModel;
using Xunit;

namespace Belsavio.Tests
{
    // The smithy pages' models.
    public class SmithyPagesTests
    {
        // A report plays no scene step unless given some, and its wait ends only when the last view showing it lets it go.
        [Fact]
        public void AReportIsSeenWhenTheLastViewLetsItGo()
        {
            var report = new SmithyReportDialogModelBase();
            Assert.Empty(report.Dramas);
            var attachable = (IAttachable)report;
            attachable.OnAttaching();
            attachable.OnAttaching();
            var seen = report.AwaitQueueAsync();

            attachable.OnDetaching();
            Assert.False(seen.IsCompleted);
            attachable.OnDetaching();
            Assert.True(seen.IsCompletedSuccessfully);
        }
    }
}

/*
 * Contract for objects that hand out a CancellationToken whenever asked.
 */
using System.Threading;

namespace Belsavio.Pages {
    public interface IPageNavigationTokenGetter {
        CancellationToken GetPageNavigationToken();
    }
}

/*
 * Delegate returning a task for a server time, cancellable by token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public delegate Task AwaitForDate(DateTimeOffset serverTime, CancellationToken ct);
}

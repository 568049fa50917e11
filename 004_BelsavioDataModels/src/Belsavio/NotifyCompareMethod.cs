/*
 * Three comparison choices, with None as the default 0.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio
{
    public enum NotifyCompareMethod
    {
        None,
        ReferenceEquals,
        EqualityComparer
    };
}

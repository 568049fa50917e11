/*
 * A flag set of parameter usages; the bits 1, 2 and 4 combine, for example Value|Current = 5.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum ParameterUsage
    {
        Value = 1,
        Gain = 2,
        Current = 4,
    }
}

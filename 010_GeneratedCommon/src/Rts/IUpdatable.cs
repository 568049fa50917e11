/*
 * Contract for objects that are driven by calls to Update and that announce their disposal.
 */
using System;

namespace GeneratedCommon.Rts
{
    public interface IUpdatable
    {
        void Update();

        event Action Disposed;
    }
}

/*
 * Counts IAttachable attaches so that subclasses get one hook when the first attach arrives and
 * one when the last detach leaves.
 */
using System;
using System.Reactive.Linq;

namespace WelneLio.ComponentModel
{
    public class AttachableBase : GeneratedCommon.Data.BindableBase, IAttachable
    {
        int _attachedCount = 0;

        void IAttachable.OnAttaching()
        {
            if (_attachedCount == 0) OnFirstAttaching();
            _attachedCount++;
        }

        protected virtual void OnFirstAttaching()
        {
        }

        void IAttachable.OnDetaching()
        {
            _attachedCount--;
            // A detach with no matching attach throws and leaves the count at minus one.
            if (_attachedCount < 0) throw new InvalidOperationException("too many OnDetaching call " + GetType());
            if (_attachedCount == 0) OnLastDetaching();
        }

        protected virtual void OnLastDetaching()
        {
        }
    }
}

/*
 * Counts Update calls and marks itself disposed once the countdown reaches zero, letting an update
 * loop wait a fixed number of frames.
 */
namespace WelneLio.Updatables
{
    public class FrameCounter : IUpdatable
    {
        private int _frame;

        public FrameCounter(int frame)
        {
            _frame = frame;
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }

        private void OnCompleted()
        {
            IsDisposed = true;
        }

        /// <summary>
        /// With frame 2, the third Update sees 0 and disposes; the counter then goes to -1 and
        /// later calls do nothing. A negative starting value never completes on its own.
        /// </summary>
        public void Update()
        {
            if (_frame < 0) return;
            if (_frame == 0) OnCompleted();
            _frame--;
        }
    }
}

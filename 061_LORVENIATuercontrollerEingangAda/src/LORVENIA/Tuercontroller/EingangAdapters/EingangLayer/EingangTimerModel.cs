/*
 * Holds a target tick value, with -1 meaning stopped; callers Start it and poll IsTimeout with the
 * current ticks.
 */
namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer {
    public class EingangTimerModel {
        private long _timeout = -1;

        public long Timeout {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public bool IsRunning { get { return _timeout != -1; } }

        public void Start(long zielTicks) {
            _timeout = zielTicks;
        }

        public void Stop() {
            _timeout = -1;
        }

        public bool IsTimeout(long timerTicks) {
            // The comparison is strictly greater: after Start(100), IsTimeout(100) is false and
            // IsTimeout(101) is true.
            return IsRunning && timerTicks > _timeout;
        }
    }
};

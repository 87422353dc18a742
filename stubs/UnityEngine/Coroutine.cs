// Stand-in for UnityEngine.Coroutine: a running coroutine; yielding it waits until it ends.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal bool _done;
        internal bool _stopped;
        internal object _wait;
        internal int _frame;
        internal float _until;

        internal Coroutine()
        {
        }

        internal bool Finished
        {
            get { return _done || _stopped || _owner == null; }
        }

        // Whether what it last yielded is over: a frame passed, the time is up, or the awaited thing finished.
        internal bool Ready
        {
            get
            {
                if (Time.frameCount <= _frame)
                {
                    return false;
                }
                if (_wait is WaitForSeconds)
                {
                    return Time.time >= _until;
                }
                if (_wait is Coroutine)
                {
                    return ((Coroutine)_wait).Finished;
                }
                if (_wait is AsyncOperation)
                {
                    return ((AsyncOperation)_wait).isDone;
                }
                return true;
            }
        }
    }
}

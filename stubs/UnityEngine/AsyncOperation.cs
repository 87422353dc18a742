// Stand-in for UnityEngine.AsyncOperation: a background operation; done once its work has happened.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool _done = true;

        public bool isDone
        {
            get { return _done; }
        }

    }
}

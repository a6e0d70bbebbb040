/*
 * Caches completed tasks, so code that returns an already-known result reuses one instance instead
 * of allocating a new task.
 */
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices
{
    public static class TaskDone
    {
        /// <summary>
        /// Done is exposed only as Task; the value 1 inside is never observed through that
        /// property.
        /// </summary>
        private static readonly Task<int> DoneInstance = Task.FromResult(1);

        public static Task Done
        {
            get { return DoneInstance; }
        }

        private static readonly Task<bool> TrueInstance = Task.FromResult(true);

        public static Task<bool> True
        {
            get { return TrueInstance; }
        }

        private static readonly Task<bool> FalseInstance = Task.FromResult(false);

        public static Task<bool> False
        {
            get { return FalseInstance; }
        }
    }
}

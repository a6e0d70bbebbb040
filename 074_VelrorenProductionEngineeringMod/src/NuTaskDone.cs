/*
 * Exposes one shared, already-completed task, so callers can hand back a finished Task by
 * returning the same instance each time.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public static class NuTaskDone
    {
        /// <summary>Just a task representation of 1</summary>
        [NotNull]
        public static Task Done => DoneInstance;

        [NotNull]
        private static readonly Task<int> DoneInstance = Task.FromResult(1);
    }
}

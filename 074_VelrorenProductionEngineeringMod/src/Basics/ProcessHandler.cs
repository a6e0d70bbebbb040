/*
 * Finds and kills processes descended from a given process on Windows. It queries WMI's
 * Win32_Process class for rows whose ParentProcessId matches and recurses child by child. The
 * current process's own id is never returned or killed as a child. Lookup and kill failures are
 * written to the console instead of thrown. The iterator methods run their WMI queries lazily,
 * only as their results are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public static class ProcessHandler
    {
        /// <summary>
        /// Leaves the given parent alive and kills only its descendants.
        /// </summary>
        public static void KillAllProcessesSpawnedBy(int parentProcessId)
        {
            // NOTE: Process Ids are reused!
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("SELECT ProcessId, ParentProcessId FROM Win32_Process WHERE ParentProcessId=" + parentProcessId);

            ManagementObjectCollection collection = searcher.Get();
            if (collection.Count > 0)
            {
                // Recurses before killing, so the deepest descendants die first and each child is
                // killed only after its own children.
                foreach (var item in collection)
                {
                    int childProcessId = Convert.ToInt32(item["ProcessId"]);
                    if (childProcessId != Process.GetCurrentProcess().Id)
                    {
                        KillAllProcessesSpawnedBy(childProcessId);
                        // GetProcessFromId yields null when the process has already gone.
                        var childProcess = GetProcessFromId(childProcessId);
                        KillProcessOnly(childProcess);
                    }
                }
            }
        }

        public static void KillOptimizerProcessesAndChildren(int parentProcessId)
        {
            // Unlike KillAllProcessesSpawnedBy, this path also kills the given process itself. An
            // id with no running process does nothing.
            var parentProcess = GetProcessFromId(parentProcessId);
            if (parentProcess != null)
            {
                KillProcessesAndChildren(parentProcess);
            }
        }

        public static void KillProcessesAndChildren(Process parentProcess)
        {
            try
            {
                // By default, Optimizer.Service is running as a child process of Optimizer.Console, before exit, we have to kill Optimizer.Service first. 
                // Otherwise, after Optimizer.Console exit, Optimizer.Server can run in the background and occupy another port.
                List<Process> childrenList = GetChildrenOf(parentProcess).ToList();
                // Matched case-insensitively at the end of the process name. The first such
                // descendant is killed before the parent, and the rest after it in discovery
                // order.
                Process unloader = childrenList.FirstOrDefault(p => p.ProcessName.ToLower().EndsWith("welloptimizer"));
                if (unloader != null)
                {
                    KillProcessOnly(unloader);
                    childrenList.Remove(unloader);
                }
                KillProcessOnly(parentProcess);
                foreach (var cp in childrenList)
                {
                    KillProcessOnly(cp);
                }
            } catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public static void KillProcessOnly(int processId)
        {
            var childProcess = GetProcessFromId(processId);
            if (childProcess != null)
            {
                KillProcessOnly(childProcess);
            }
        }

        public static void KillProcessOnly(Process process)
        {
            try
            {
                // Kill ends only this process; its children keep running unless they are killed
                // separately.
                process.Kill();
            } catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Yields ids in pre-order: each child, then all of its descendants, before moving on to
        /// the next child.
        /// </summary>
        public static IEnumerable<int> GetChildrenOf(int parentProcessId)
        {
            // NOTE: Process Ids are reused!
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("SELECT ProcessId, ParentProcessId  FROM Win32_Process WHERE ParentProcessId=" +
                                             parentProcessId);

            ManagementObjectCollection collection = searcher.Get();
            if (collection.Count <= 0) yield break;
            foreach (var item in collection)
            {
                int childProcessId = Convert.ToInt32(item["ProcessId"]);
                if (childProcessId != Process.GetCurrentProcess().Id)
                {
                    yield return childProcessId;
                    var children = GetChildrenOf(childProcessId);
                    foreach (var child in children)
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the id overload, but a child that exits between the query and
        /// GetProcessById is skipped together with its subtree.
        /// </summary>
        public static IEnumerable<Process> GetChildrenOf(Process parentProcess)
        {
            // find child process's id
            // NOTE: Process Ids are reused!
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("SELECT ProcessId, ParentProcessId FROM Win32_Process WHERE ParentProcessId=" +
                                             parentProcess.Id);

            ManagementObjectCollection collection = searcher.Get();
            if (collection.Count <= 0) yield break;
            foreach (var item in collection)
            {
                int childProcessId = Convert.ToInt32(item["ProcessId"]);
                if (childProcessId != Process.GetCurrentProcess().Id)
                {
                    var process = GetProcessFromId(childProcessId);
                    if (process != null)
                    {
                        yield return process;

                        var children = GetChildrenOf(process);
                        foreach (var child in children)
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        internal static Process GetProcessFromId(int processId)
        {
            Process process = null;
            try
            {
                // GetProcessById throws when no process has that id. The exception is printed and
                // null is returned, so callers check for null.
                process = Process.GetProcessById(processId);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            return process;
        }

        public static void KillAllProcessesByName(string name)
        {
            // Only direct children of the current process are matched by name; their descendants
            // are found through GetChildrenOf.
            IEnumerable<int> childProcIds = FindChildProcessByName(name);

            foreach (int pid in childProcIds)
            {
                var process = GetProcessFromId(pid);
                if (process != null)
                {
                    // kill child processes(s)
                    KillProcessOnly(process);
                    // get child process
                    IEnumerable<int> childProcessIds = GetChildrenOf(pid);

                    // kill child proces
                    foreach (int processId in childProcessIds)
                    {
                        // The descendants are enumerated lazily, after the matching process was
                        // already killed. This relies on Windows keeping a child's ParentProcessId
                        // after its parent exits.
                        KillProcessOnly(processId);
                    }
                }
            }
        }

        public static IEnumerable<int> FindChildProcessByName(string name)
        {
            int currentProcessId = Process.GetCurrentProcess().Id;
            // child process's name and parent id
            // NOTE: Process Ids are reused!
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher(
                    "SELECT Caption, ProcessId,ParentProcessId FROM Win32_Process WHERE ParentProcessId=" +
                    currentProcessId);
            ManagementObjectCollection collection = searcher.Get();
            if (collection.Count <= 0) yield break;

            foreach (var item in collection)
            {
                string caption = (string) item["Caption"];
                // An ordinal, case-sensitive substring test, so "Optimizer" matches
                // "WellOptimizer.exe" but "optimizer" does not.
                if (caption.Contains(name))
                {
                    int childProcessId = Convert.ToInt32(item["ProcessId"]);
                    if (childProcessId != Process.GetCurrentProcess().Id)
                    {
                        yield return childProcessId;
                    }
                }
            }
        }
    }
}

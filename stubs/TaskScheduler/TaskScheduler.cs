// Stand-in for the Windows Task Scheduler 2.0 COM library (taskschd), absent off Windows: only the
// members that the installers' restart-task code (015, 023) calls. Registered tasks are kept by
// this process in the root folder; no service runs them at logon.
using System.Collections.Generic;

namespace TaskScheduler
{
    public enum _TASK_INSTANCES_POLICY { TASK_INSTANCES_IGNORE_NEW }

    public enum _TASK_RUNLEVEL { TASK_RUNLEVEL_LUA }

    public enum _TASK_TRIGGER_TYPE2 { TASK_TRIGGER_LOGON }

    public enum _TASK_ACTION_TYPE { TASK_ACTION_EXEC }

    public enum _TASK_CREATION { TASK_CREATE_OR_UPDATE }

    public enum _TASK_LOGON_TYPE { TASK_LOGON_INTERACTIVE_TOKEN }

    public enum _TASK_SECURITY_INFORMATION { OWNER_SECURITY_INFORMATION = 1 }

    public interface TaskScheduler
    {
        void Connect(object serverName, object user, object domain, object password);

        ITaskDefinition NewTask(int flags);

        ITaskFolder GetFolder(string path);
    }

    public class TaskSchedulerClass : TaskScheduler
    {
        private static readonly ITaskFolder Root = new TaskFolder();

        // Only the local scheduler is served, which is what the missing arguments ask for.
        public void Connect(object serverName, object user, object domain, object password)
        {
        }

        public ITaskDefinition NewTask(int flags)
        {
            return new TaskDefinition();
        }

        public ITaskFolder GetFolder(string path)
        {
            if (path != @"\")
            {
                throw new System.IO.FileNotFoundException("No such task folder.", path);
            }

            return Root;
        }
    }

    public interface ITaskDefinition
    {
        TaskSettings Settings { get; }

        RegistrationInfo RegistrationInfo { get; }

        Principal Principal { get; }

        TriggerCollection Triggers { get; }

        ActionCollection Actions { get; }
    }

    public class TaskSettings
    {
        public _TASK_INSTANCES_POLICY MultipleInstances { get; set; }
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }

        public string Author { get; set; }
    }

    public class Principal
    {
        public _TASK_RUNLEVEL RunLevel { get; set; }

        public string UserId { get; set; }
    }

    public interface ILogonTrigger
    {
        string UserId { get; set; }
    }

    public class TriggerCollection : List<ILogonTrigger>
    {
        public ILogonTrigger Create(_TASK_TRIGGER_TYPE2 type)
        {
            ILogonTrigger trigger = new LogonTrigger();
            Add(trigger);
            return trigger;
        }

        private class LogonTrigger : ILogonTrigger
        {
            public string UserId { get; set; }
        }
    }

    public interface IExecAction
    {
        string Path { get; set; }

        string WorkingDirectory { get; set; }

        string Arguments { get; set; }
    }

    public class ActionCollection : List<IExecAction>
    {
        public IExecAction Create(_TASK_ACTION_TYPE type)
        {
            IExecAction action = new ExecAction();
            Add(action);
            return action;
        }

        private class ExecAction : IExecAction
        {
            public string Path { get; set; }

            public string WorkingDirectory { get; set; }

            public string Arguments { get; set; }
        }
    }

    public interface IRegisteredTask
    {
        string Name { get; }

        string GetSecurityDescriptor(int securityInformation);
    }

    public interface ITaskFolder
    {
        IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition definition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl);

        IEnumerable<IRegisteredTask> GetTasks(int flags);

        void DeleteTask(string name, int flags);
    }

    internal class TaskDefinition : ITaskDefinition
    {
        public TaskSettings Settings { get; } = new TaskSettings();

        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();

        public Principal Principal { get; } = new Principal();

        public TriggerCollection Triggers { get; } = new TriggerCollection();

        public ActionCollection Actions { get; } = new ActionCollection();
    }

    internal class TaskFolder : ITaskFolder
    {
        private readonly Dictionary<string, IRegisteredTask> tasks = new Dictionary<string, IRegisteredTask>();

        // Create-or-update: a task of the same name is replaced.
        public IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition definition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl)
        {
            lock (tasks)
            {
                return tasks[path] = new RegisteredTask(path, sddl as string ?? string.Empty);
            }
        }

        public IEnumerable<IRegisteredTask> GetTasks(int flags)
        {
            lock (tasks)
            {
                return new List<IRegisteredTask>(tasks.Values);
            }
        }

        public void DeleteTask(string name, int flags)
        {
            lock (tasks)
            {
                if (!tasks.Remove(name))
                {
                    throw new System.IO.FileNotFoundException("No such task.", name);
                }
            }
        }

        private class RegisteredTask : IRegisteredTask
        {
            private readonly string sddl;

            public RegisteredTask(string name, string sddl)
            {
                Name = name;
                this.sddl = sddl;
            }

            public string Name { get; }

            // The descriptor given at registration; the installers give only the owner ("O:<sid>").
            public string GetSecurityDescriptor(int securityInformation)
            {
                return sddl;
            }
        }
    }
}

/*
 * Schedules and removes a Windows Task Scheduler task that relaunches the running bundle
 * executable when the current user next logs on, so setup can carry on after a reboot.
 * AddRestartTask builds the task through the Task Scheduler COM API and registers it in the root
 * folder under a fixed name. The task gets a logon trigger for the current user and an action that
 * runs this process's path, working directory and arguments, plus a separate post-reboot log.
 * RemoveRestartTask looks up that same name in the root folder and deletes the task. Both methods
 * log each step through the engine and catch every exception, logging its message instead of
 * throwing it on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;

namespace PipesimBundleMain.Devices
{
    public static class WinTaskScheduler
    {
        /// <summary>
        /// Registers with TASK_CREATE_OR_UPDATE, so calling this again replaces the existing task
        /// of the same name rather than failing.
        /// </summary>
        public static void AddRestartTask(IBundleMain main)
        {
            try
            {
                TaskScheduler.TaskScheduler scheduler = new TaskScheduler.TaskSchedulerClass();
                scheduler.Connect(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                TaskScheduler.ITaskDefinition taskDef = scheduler.NewTask(0);
                // If an instance of the task is already running when the trigger fires, the new
                // launch is ignored rather than queued or run in parallel.
                taskDef.Settings.MultipleInstances = TaskScheduler._TASK_INSTANCES_POLICY.TASK_INSTANCES_IGNORE_NEW;
                taskDef.RegistrationInfo.Description = "Scheduling the Pipesim installer after a reboot.";
                taskDef.RegistrationInfo.Author = "Fennovik";
                // LUA run level runs the relaunched installer with the user's ordinary,
                // non-elevated token.
                taskDef.Principal.RunLevel = TaskScheduler._TASK_RUNLEVEL.TASK_RUNLEVEL_LUA;
                taskDef.Principal.UserId = WindowsIdentity.GetCurrent().Name;

                // The trigger is limited to this user's logon, so another account logging on does
                // not start the installer.
                TaskScheduler.ILogonTrigger logonTrigger = (TaskScheduler.ILogonTrigger)taskDef.Triggers.Create(TaskScheduler._TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON);
                logonTrigger.UserId = WindowsIdentity.GetCurrent().Name;
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Adding, Executed by : '{0}'"), WindowsIdentity.GetCurrent().Name));

                TaskScheduler.IExecAction action = (TaskScheduler.IExecAction)taskDef.Actions.Create(TaskScheduler._TASK_ACTION_TYPE.TASK_ACTION_EXEC);
                string path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string file = Path.GetFileName(path);
                string dir = Path.GetDirectoryName(path);
                // Reuses the original command-line arguments so the relaunched bundle runs with
                // the same options.
                string args = string.Join(" ", main.command.GetCommandLineArgs());
                string wixLogPath = main.engine.StringVariables["WixBundleLog"];
                // Derives the post-reboot log next to the original bundle log, for example
                // C:\Temp\Setup.log becomes C:\Temp\SetupPostReboot.log.
                string newLog = Path.GetDirectoryName(wixLogPath) + Path.DirectorySeparatorChar
                    + Path.GetFileNameWithoutExtension(wixLogPath) + "PostReboot"
                    + Path.GetExtension(wixLogPath);
                // The log path is quoted so a directory containing spaces stays one argument after
                // -l.
                args += " -l \"" + newLog + "\"";
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Adding, Path : '{0}'"), path));
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Adding, Working dir : '{0}'"), dir));
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Adding, Args: '{0}'"), args));

                action.Path = path;
                action.WorkingDirectory = dir;
                action.Arguments = args;

                TaskScheduler.ITaskFolder folder = scheduler.GetFolder(@"\");
                //  Convert the SID name to a SID
                //  must start with O until MS fixes the bug in TaskScheduler COM API
                string ownerSid = new NTAccount(WindowsIdentity.GetCurrent().Name).Translate(typeof(SecurityIdentifier)).Value;
                // The "O:" prefix puts the SID in SDDL owner form, for example O:S-1-5-21-...,
                // which is the string passed as the security descriptor at registration.
                ownerSid = "O:" + ownerSid;
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Adding, Owner sid: '{0}'"), ownerSid));

                // Empty user and password with an interactive token make the task run in the
                // logged-on user's session without storing credentials.
                folder.RegisterTaskDefinition("Pipesim Installer Reboot", taskDef, (int)TaskScheduler._TASK_CREATION.TASK_CREATE_OR_UPDATE, "", "", TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN, ownerSid);
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller gets no signal that the task was not
                // registered.
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Error : Registering/Adding the new scheduled task : '{0}'"), e.Message));
            }
        }

        /// <summary>
        /// Finds the task by the same fixed name AddRestartTask uses and deletes it; the two names
        /// must stay identical.
        /// </summary>
        public static void RemoveRestartTask(IBundleMain main)
        {
            try
            {
                TaskScheduler.TaskScheduler scheduler = new TaskScheduler.TaskSchedulerClass();
                scheduler.Connect(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                TaskScheduler.ITaskFolder folder = scheduler.GetFolder(@"\");

                TaskScheduler.IRegisteredTask rt = null;
                foreach (TaskScheduler.IRegisteredTask task in folder.GetTasks(0))
                {
                    // Equals here is an exact, case-sensitive match on the task name.
                    if (task.Name.Equals("Pipesim Installer Reboot"))
                    {
                        rt = task;
                        break;
                    }
                }
                // When no task of that name exists, the method returns without logging anything.
                if (rt == null)
                    return;

                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Removal, Executed by : '{0}'"), WindowsIdentity.GetCurrent().Name));

                // The owner is fetched in SDDL form only to be logged.
                string ownerSid = rt.GetSecurityDescriptor((int)TaskScheduler._TASK_SECURITY_INFORMATION.OWNER_SECURITY_INFORMATION);
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Removal, Owner sid : '{0}'"), ownerSid));

                // This SID is also only logged; deletion below does not depend on it matching the
                // owner.
                string mySid = new NTAccount(WindowsIdentity.GetCurrent().Name).Translate(typeof(SecurityIdentifier)).Value;
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Removal, My sid : '{0}'"), mySid));

                folder.DeleteTask("Pipesim Installer Reboot", 0);
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Scheduled task, Removal, removed the Pipesim Installer task.")));
            }
            catch (Exception e)
            {
                // As with adding, failures are logged and swallowed, so a task that could not be
                // deleted stays in place.
                main.engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, ("Error : Removing the scheduled task : '{0}'"), e.Message));
            }
        }
    }
}

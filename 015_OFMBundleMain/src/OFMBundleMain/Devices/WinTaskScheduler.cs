/*
 * Registers and removes a Windows Task Scheduler task that re-runs the current installer
 * executable at the user's next logon. AddRestartTask builds the task definition from the running
 * process path, its original command-line arguments and a separate post-reboot log file, then
 * stores it in the root folder under a fixed name. RemoveRestartTask finds that name and deletes
 * the task. Both methods take the bundle object only to read the engine and command and to write
 * log lines. They catch every exception, log it and return, so failures never reach the caller.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using AllaRix;
using TaskScheduler;

namespace OFMBundleMain.Devices
{
    public static class WinTaskScheduler
    {
        /// <summary>
        /// Owner-only security-information flag, so the read descriptor holds just the owner.
        /// </summary>
        private const int OwnerSecurityInformation = 1;

        public static void AddRestartTask(IBundleMain main)
        {
            try
            {
                var ts = new TaskSchedulerClass();

                // Missing arguments connect to the local Task Scheduler as the current user.
                ts.Connect(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            
                // Create the task definition object to create the task.
                TaskScheduler.ITaskDefinition taskDef = ts.NewTask(0);

                // Create the settings for the task
                taskDef.Settings.MultipleInstances = TaskScheduler._TASK_INSTANCES_POLICY.TASK_INSTANCES_IGNORE_NEW;

                // Set the registration info of the task.
                taskDef.RegistrationInfo.Description = "Scheduling the OFM installer after a reboot.";
                taskDef.RegistrationInfo.Author = "Fennovik";

            
                // Set the security context
                taskDef.Principal.RunLevel = TaskScheduler._TASK_RUNLEVEL.TASK_RUNLEVEL_LUA;
                // With the least-privilege run level set just above, the task runs as the current
                // user without elevation.
                taskDef.Principal.UserId = WindowsIdentity.GetCurrent().Name;

                // Set the trigger to logon
                ILogonTrigger trigge = (ILogonTrigger) taskDef.Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON);
                // Limits the logon trigger to this same user, so other users' logons do not start
                // it.
                trigge.UserId = WindowsIdentity.GetCurrent().Name;
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Adding, Executed by : '{0}'",
                                  WindowsIdentity.GetCurrent().Name));

                // Create an action to execute the current installer again
                IExecAction action = (IExecAction) taskDef.Actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);

                // The running process's main module is the executable to relaunch, and its folder
                // becomes the working directory.
                string path = Process.GetCurrentProcess().MainModule.FileName;
                string executable = Path.GetFileName(path);
                string workingDir = Path.GetDirectoryName(path);
                // Rejoins the original arguments with single spaces so the relaunch repeats the
                // same command line.
                string args = string.Join(" ", main.command.GetCommandLineArgs());
                string logFileName = main.engine.StringVariables["WixBundleLog"];

                // Adds a PostReboot suffix to the current log's name, e.g. C:\Temp\Setup.log
                // becomes C:\Temp\SetupPostReboot.log, so the relaunch writes its own log.
                string newLogFileName = Path.GetDirectoryName(logFileName) + Path.DirectorySeparatorChar +
                                        Path.GetFileNameWithoutExtension(logFileName) + "PostReboot" +
                                        Path.GetExtension(logFileName);

                // The -l switch sends the relaunched bundle's log to the new file; quotes keep
                // paths with spaces intact.
                args += " -l \"" + newLogFileName + "\"";

                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Adding, Path : '{0}'",
                                  path));
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Adding, Working dir : '{0}'",
                                  workingDir));
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Adding, Args: '{0}'",
                                  args));

                action.Path = path;
                action.WorkingDirectory = workingDir;
                action.Arguments = args;

                // Save the task in the root folder
                ITaskFolder folder = ts.GetFolder(@"\");

                // Set the execution Owner, so we can delete it afterwards
                var nt = new NTAccount(WindowsIdentity.GetCurrent().Name);
                // Resolves the account name to its SID string; prefixing "O:" forms an SDDL
                // descriptor that sets only the owner.
                var sid = (SecurityIdentifier) nt.Translate(typeof (SecurityIdentifier));
                string ownerSid = sid.Value;
                ownerSid = "O:" + ownerSid;
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Adding, Owner sid: '{0}'",
                                  ownerSid));

                // Create-or-update replaces any task already stored under this name, so repeated
                // calls leave one task. Empty user and password with an interactive-token logon
                // run it in the logged-on user's session with no stored credentials.
                folder.RegisterTaskDefinition(
                    "OFM Installer Reboot",
                    taskDef,
                    (int) _TASK_CREATION.TASK_CREATE_OR_UPDATE,
                    "",
                    "",
                    _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN,
                    ownerSid);
            }
            catch (Exception ex)
            {
                // Registration errors are only logged; the install continues without a restart
                // task.
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Error : Registering/Adding the new scheduled task : '{0}'",
                                  ex.Message));
            }
        }

        /// <summary>
        /// Deletes the fixed-name restart task from the root folder if present.
        /// </summary>
        public static void RemoveRestartTask(IBundleMain main)
        {
            try
            {
                var ts = new TaskSchedulerClass();
                ts.Connect(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                ITaskFolder folder = ts.GetFolder(@"\");
                IRegisteredTask registeredTask = null;
                // Scans the root folder's tasks for an exact, case-sensitive name match and keeps
                // the first one found.
                foreach (IRegisteredTask item in folder.GetTasks(0))
                {
                    if (item.Name.Equals("OFM Installer Reboot"))
                    {
                        registeredTask = item;
                        break;
                    }
                }
                
                // Task not found nothing to do
                if (registeredTask == null)
                {
                    // When no task exists the method returns quietly, without writing any log
                    // line.
                    return;
                }

                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Removal, Executed by : '{0}'",
                                  WindowsIdentity.GetCurrent().Name));
                // The task owner's SID and the current user's SID are both only logged here;
                // deletion does not depend on whether they match.
                string ownerSid = registeredTask.GetSecurityDescriptor(OwnerSecurityInformation);

                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Removal, Owner sid : '{0}'",
                                  ownerSid));


                var nt = new NTAccount(WindowsIdentity.GetCurrent().Name);
                var sid = (SecurityIdentifier) nt.Translate(typeof (SecurityIdentifier));
                string mySid = sid.Value;
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Removal, My sid : '{0}'",
                                  mySid));

                // Deletes the task by name from the root folder.
                folder.DeleteTask("OFM Installer Reboot", 0);

                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Scheduled task, Removal, removed the OFM Installer task."));
            }
            catch (Exception ex)
            {
                // Failures such as lacking rights to delete are logged and not rethrown.
                main.engine.Log(
                    LogLevel.Standard,
                    string.Format(CultureInfo.CurrentCulture,
                                  "Error : Removing the scheduled task : '{0}'",
                                  ex.Message));
            }
        }
    }
}

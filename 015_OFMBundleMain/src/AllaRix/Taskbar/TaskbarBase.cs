/*
 * Drives the progress indicator on a window's taskbar button through the shell's taskbar list COM
 * object, and does nothing before Windows NT 6.1. Subclasses decide how a call reaches the
 * window's thread and how a window object yields a handle. Each progress call goes through Invoke
 * and is then applied under a lock on the instance. InitTaskbar has to run before the first
 * progress call, because the private helpers use the taskbar object without checking it.
 */
using System;
using Microsoft.ShellObjects;

namespace AllaRix.Taskbar
{
	public abstract class TaskbarBase
	{
		private ITaskbarList4 taskbar;

		private delegate void SetProgressStateDelegate(TaskbarProgressBarStates state, object window);
		private delegate void SetProgressValueDelegate(int currentValue, int maximumValue, object window);

		public void InitTaskbar()
		{
			lock (this)
			{
				if (!IsSupported())
				{
					return;
				}

				taskbar = new CoTaskbarListClass();
				taskbar.HrInit();
			}
		}

		protected void BaseSetProgressState(TaskbarProgressBarStates state, object window)
		{
			if (!IsSupported())
			{
				return;
			}

			Invoke(window, new SetProgressStateDelegate(setProgressState), new object[] { state, window });
		}

		protected void BaseSetProgressValue(int currentValue, int maximumValue, object window)
		{
			if (!IsSupported())
			{
				return;
			}

			Invoke(window, new SetProgressValueDelegate(setProgressValue), new object[] { currentValue, maximumValue, window });
		}

		protected abstract void Invoke(object window, Delegate method, params object[] args);
		protected abstract IntPtr GetWindowHandle(object window);

		private static bool IsSupported()
		{
			// Needs version 6.1 or later, so 6.1, 6.2 and 10.0 pass but 6.0
			// fails.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private static tagTBPFLAG ToTBPFLAG(TaskbarProgressBarStates states)
		{
			// The cast needs each TaskbarProgressBarStates value to equal its matching flag value.
			return (tagTBPFLAG)states;
		}

		private void setProgressState(TaskbarProgressBarStates state, object window)
		{
			lock (this)
			{
				taskbar.SetProgressState(GetWindowHandle(window), ToTBPFLAG(state));
			}
		}

		private void setProgressValue(int currentValue, int maximumValue, object window)
		{
			lock (this)
			{
				// Negative values make Convert.ToUInt32 throw OverflowException.
				taskbar.SetProgressValue(GetWindowHandle(window), Convert.ToUInt32(currentValue), Convert.ToUInt32(maximumValue));
			}
		}
	}
}

/*
 * Looks up an environment variable and normalises the answer: a null or empty name, an unset or
 * empty variable, or a runtime without the lookup method all give null.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	public class PeEnvironment
	{
		static private String getenvImpl(String name)
		{
			return(System.Environment.GetEnvironmentVariable(name));
		}

		static public String getenv(String name)
		{
			String env = null;
			if(name != null && name.Length > 0)
			{
				try
				{
					env = getenvImpl(name);
					if(env != null && env.Length == 0)
					{
						env = null;
					}
				}
				catch (System.MissingMethodException)
				{
					env = null;
				}
			}
			return env;
		}
	}
}

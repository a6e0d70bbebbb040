/*
 * Collapses a sequence of indexed event args. Every HostingEventArgs entry is merged into one
 * clone, which sits where the first such entry stood; all other entries pass through in their
 * original order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
	internal static class DomainObjectEventArgsUtil
	{
		internal static IEnumerable<IndexedEventArgs> Merge(IEnumerable<IndexedEventArgs> events)
		{
			IList<IndexedEventArgs> temp = new List<IndexedEventArgs>();
			HostingEventArgs mergedArgs = null;
			IndexedEventArgs mergedEventArgs = null;
			int minIndex = 0;
			foreach (IndexedEventArgs ievent in events)
			{
				HostingEventArgs goodargs = ievent.EventArgs as HostingEventArgs;
				if (goodargs == null)
				{
					temp.Add(ievent);
				}
				else
				{
					if (mergedArgs == null)
					{
						minIndex = ievent.Index;
						// A clone is merged into, so later Merge calls change the copy rather than
						// the first caller-supplied args.
						mergedArgs = goodargs.Clone();
						mergedEventArgs = new IndexedEventArgs(mergedArgs, minIndex);
						temp.Add(mergedEventArgs);
					}
					else
					{
						mergedArgs.Merge(goodargs);
						if (ievent.Index < minIndex)
						{
							// The merged entry keeps the smallest index seen. For hosting args at
							// indices 5, 2 and 7, the result is one entry with index 2, still
							// placed where index 5 was.
							mergedEventArgs.Index = ievent.Index;
						}
					}
				}
			}
			// Empty input gives an empty list.
			return temp;
		}
	}

}

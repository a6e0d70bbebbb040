using System;
using System.Collections.Generic;

namespace Velroren.Production.Common.Diagnostics
{
    /// <summary>Utility methods for working with status readers.</summary>
    public static class StatusReaderExtensions
    {
        /// <summary>
        /// True if this node is the beginning+end of a region.
        /// </summary>
        public static bool IsRegion(this IStatusReader reader)
        {
            StatusEntryKind kind = reader.Kind;
            // Both kinds count, so the flatteners treat opening and closing markers alike and
            // expand their children.
            return kind == StatusEntryKind.Region || kind == StatusEntryKind.EndRegion;
        }

        /// <summary>
        /// Returns each status entry in this reader, using
        /// depth-first search. Regions are flattened and are replaced
        /// with their descendants.
        /// </summary>
        public static IEnumerable<IStatusReader> FlattenWhere2(this IStatusReader reader, Func<IStatusReader, IStatusReader, bool> pred2)
        {
            // Used as a deque: front removal gives depth-first order, and EnqueueChildren pushes
            // each region's children onto the front.
            LinkedList<IStatusReader> queue;
            IStatusReader child;

            // The root is tested with a null parent, so pred2 must accept null as its first
            // argument.
            if (pred2(null, reader))
            {
                if (!reader.IsRegion())
                {
                    // Reader is not a region, return it.
                    yield return reader;
                }
                else
                {
                    // Skip if this node does not have children.
                    IEnumerable<IStatusReader> childrenEnumerator = reader.Children;
                    if (childrenEnumerator != null)
                    {
                        queue = new LinkedList<IStatusReader>();

                        // Store the children of this node to be examined later.
                        foreach (IStatusReader c in childrenEnumerator)
                        {
                            // Rejected children are disposed at once; accepted non-region children
                            // are handed to the caller, who owns and must dispose them.
                            if (pred2(reader, c))
                            {
                                queue.AddLast(c);
                            }
                            else
                            {
                                // Exclude this child, skipping any sub-nodes.
                                c.Dispose();
                            }
                        }

                        while (queue.Count > 0)
                        {
                            child = queue.First.Value;
                            queue.RemoveFirst();

                            // Accepted regions are expanded in place and never yielded, so the
                            // output holds only leaf entries.
                            if (child.IsRegion())
                            {
                                // Throw out the sub-region, but store its
                                // children in place of it.
                                EnqueueChildren(child, queue, pred2);
                            }
                            else
                            {
                                // Examine the child node.
                                yield return child;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a region's accepted children to the front of queue in their original order.
        /// Example: children A, B, C become stack C, B, A; moving each to the front of queue gives
        /// A, B, C ahead of the existing items.
        /// </summary>
        private static void EnqueueChildren(IStatusReader reader, LinkedList<IStatusReader> queue, Func<IStatusReader, IStatusReader, bool> pred2)
        {
            IEnumerable<IStatusReader> children = reader.Children;

            if (children != null)
            {
                LinkedList<IStatusReader> stack = new LinkedList<IStatusReader>();
                foreach (IStatusReader c in children)
                {
                    if (pred2(reader, c))
                    {
                        stack.AddFirst(c);
                    }
                    else
                    {
                        // Exclude this child, skipping any sub-nodes.
                        c.Dispose();
                    }
                }
                while (stack.Count > 0)
                {
                    LinkedListNode<IStatusReader> last = stack.First;
                    stack.RemoveFirst();
                    // The node is moved, not copied; a LinkedListNode must be removed from one
                    // list before it is added to another.
                    queue.AddFirst(last);
                }

                // We no longer need to access the reader.
                reader.Dispose();
            }
        }

        /// <summary>
        /// Returns each status entry in this reader, using
        /// depth-first search. Regions are flattened and are replaced
        /// with their descendants.
        /// </summary>
        public static IEnumerable<IStatusReader> Flatten(this IStatusReader reader)
        {
            return reader.FlattenWhere2(DoNothingPred2);
        }

        /// <summary>
        /// Returns each status entry in this reader, using
        /// depth-first search, that satisfies the predicate.
        /// Regions are flattened and are replaced
        /// with their descendants.
        /// </summary>
        public static IEnumerable<IStatusReader> FlattenWhere(this IStatusReader reader, Func<IStatusReader, bool> pred)
        {
            // Regions always pass, so the predicate only filters leaves and never cuts off a
            // subtree; a region whose children are all rejected adds nothing.
            return reader.FlattenWhere2((parent, child) => child.IsRegion() || pred(child));
        }

        private static bool DoNothingPred2(IStatusReader parent, IStatusReader reader)
        {
            return true;
        }

        /// <summary>
        /// Copies status information from the reader to the writer.
        /// Regions are not changed, so they should be the same number
        /// of begin/end markers.
        /// </summary>
        public static void CopyTo(this IStatusReader reader, IStatus writer)
        {
            // Only the children are copied, not the root entry; a null children list copies
            // nothing.
            IEnumerable<IStatusReader> children = reader.Children;
            if (children != null)
            {
                IStatus child;
                foreach (IStatusReader r in children)
                {
                    child = writer.AddStatusEntry(r.Kind, r.Timestamp, r.Classification, r.Message, r.Description, r.AdditionalProperties);
                    // Children are copied only for regions that the writer accepted; a null result
                    // means their children are dropped, though the region reader is still
                    // disposed.
                    if (r.IsRegion() && child != null)
                    {
                        r.CopyTo(child);
                        // Disposing the child writer closes the region after its contents are
                        // written, matching the begin/end pairing noted above.
                        child.Dispose();
                    }
                    r.Dispose();
                }
            }
        }
    }
}

/*
 * Extension helpers over an Open Inventor scene graph: they turn an SbVec3f into double
 * coordinates, find the first or every node of a type below a group through SoSearchAction, list a
 * group's direct children, and read display strings from SoText3 or SoText2 nodes. The text
 * readers build on GetChild and GetChildren, strip double quotes and treat an empty result as
 * failure. Every method catches ObjectDisposedException and returns a fallback (origin, null, a
 * possibly partial list, false) instead of throwing.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using OIV.Inventor.Actions;
    using OIV.Inventor.Nodes;

    using Primitives;

    internal static class ExtendedOiv
    {
        /// <summary>
        /// Reads the three float components and widens each to double; a disposed vector gives the
        /// origin instead of an exception.
        /// </summary>
        internal static Coordinates3D<OivCT> GetCoordinates3D(this OIV.Inventor.SbVec3f point)
        {
            try
            {
                point.GetValue(out var x, out var y, out var z);
                var c = new Primitives.Coordinates3D<OivCT>(
                    Convert.ToDouble(x),
                    Convert.ToDouble(y),
                    Convert.ToDouble(z));    
                return c;
            }
            catch (ObjectDisposedException)
            {
                var x = 0f;
                var y = x;
                var z = x;

                var c = new Primitives.Coordinates3D<OivCT>(
                    Convert.ToDouble(x),
                    Convert.ToDouble(y),
                    Convert.ToDouble(z));    
                return c;
            }
        }

        /// <summary>
        /// Generic search function for a child
        /// </summary>
        /// <typeparam name="T">The type of nodes to search for</typeparam>
        /// <param name="root">the node to search at.</param>
        /// <returns>The first node of of type found.</returns>
        internal static T GetChild<T>(this SoGroup root) where T : SoNode
        {
            try
            {
                var search = new SoSearchAction();
                search.SetType(typeof(T));
                search.Apply(root);
                // A null path means no node of type T was found anywhere below root.
                var path = search.GetPath();
                if (path == null)
                {
                    return default(T);
                }

                // The path runs from root down to the match, so its tail is the found node.
                return (T)path.GetTail();
            }
            catch (ObjectDisposedException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Works like GetChild but with interest ALL, collecting the tail of every returned path in
        /// the order the search gives them; if disposal interrupts the loop, the nodes gathered so
        /// far are returned.
        /// </summary>
        internal static IEnumerable<T> GetChildren<T>(this SoGroup root) where T : SoNode
        {
            var output = new List<T>();
            try
            {
                var search = new SoSearchAction();
                search.SetType(typeof(T));
                search.SetInterest(SoSearchAction.Interests.ALL);
                search.Apply(root);
                var paths = search.GetPaths();
                if (paths == null)
                {
                    return Enumerable.Empty<T>();
                }

                foreach (SoPath path in paths)
                {
                    output.Add((T)path.GetTail());
                }
            }
            catch (ObjectDisposedException)
            {
            }

            return output;
        }

        /// <summary>
        /// Lists only the immediate children by index, with no type filter and no recursion; a null
        /// group yields an empty sequence.
        /// </summary>
        internal static IEnumerable<SoNode> GetChildren(this SoGroup node)
        {
            if (node == null)
            {
                return Enumerable.Empty<SoNode>();
            }

            var output = new List<SoNode>();
            try
            {
                var count = node.GetNumChildren();
                for (int i = 0; i < count; i++)
                {
                    output.Add(node.GetChild(i));
                }
            }
            catch (ObjectDisposedException)
            {
            }

            return output;
        }

        /// <summary>
        /// Returns the string of the first SoText3 below root with leading and trailing double
        /// quotes removed, so a stored "Part A" in quotes comes back as Part A; a missing node, a
        /// null string or a string of only quotes (which trims to empty) returns false.
        /// </summary>
        internal static bool TryGetText(this SoGroup root, out string value)
        {
            try
            {
                // The out value has to be assigned before any return, so it starts as null and
                // stays null on every ordinary false path.
                value = null;

                var tail = root.GetChild<SoText3>();
                if (tail == null)
                {
                    return false;
                }

                tail.stringField.Get(out var val);
                if (val == null)
                {
                    return false;
                }

                val = val.Trim('"');

                if (string.IsNullOrEmpty(val))
                {
                    return false;
                }

                value = val;

                return true;
            }
            catch (ObjectDisposedException)
            {
                // Unlike the other false paths, disposal leaves marker text in value, so callers
                // should rely on the return value alone.
                value = "(Disposed object)";
                return false;
            }
        }

        /// <summary>
        /// Same steps as TryGetText, applied to the first SoText2 node.
        /// </summary>
        internal static bool TryGetText2(this SoGroup root, out string value)
        {
            try
            {
                value = null;

                var tail = root.GetChild<SoText2>();
                if (tail == null)
                {
                    return false;
                }

                tail.stringField.Get(out var val);
                if (val == null)
                {
                    return false;
                }

                val = val.Trim('"');

                if (string.IsNullOrEmpty(val))
                {
                    return false;
                }

                value = val;
                return true;
            }
            catch (ObjectDisposedException)
            {
                value = "(Disposed object)";
                return false;
            }
        }

        /// <summary>
        /// Concatenates the quote-trimmed strings of every SoText2 below root, each followed by a
        /// semicolon and skipping empty ones, so texts A, an empty one, and B give "A;B;".
        /// </summary>
        internal static bool TryGetMultipleText2(this SoGroup root, out string value)
        {
            try
            {
                value = null;
                var soText2List = root.GetChildren<SoText2>();
                if (soText2List == null)
                {
                    return false;
                }

                var csv = new System.Text.StringBuilder();

                foreach (var soText2 in soText2List)
                {
                    soText2.stringField.Get(out var val);
                    // The null-conditional keeps a null string from throwing; such entries are
                    // then skipped as empty.
                    val = val?.Trim('"');

                    if (!string.IsNullOrEmpty(val))
                    {
                        csv.Append(val + ";");
                    }
                }

                // False when no node contributed any text.
                if (string.IsNullOrEmpty(csv.ToString()))
                {
                    return false;
                }

                value = csv.ToString();
                return true;
            }
            catch (ObjectDisposedException)
            {
                value = "(Disposed object)";
                return false;
            }
        }
    }
}

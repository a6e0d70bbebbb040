using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.Core
{
    internal static class ModuleDependencyGraph
    {
        /// <summary>
        /// Maps each node to its direct includes; keys rely on ModuleGraphNode equality by module.
        /// </summary>
        private class OneToMany : Dictionary<ModuleGraphNode, List<ModuleGraphNode>> 
        {
            public OneToMany()
            {
            }

            // Create a copy
            public OneToMany(OneToMany initialData)
                : base(initialData)
            {
            }
        }

        /// <summary>
        /// Calculates a "sorted" collection of dependent ModuleReferences from the given rootNode
        /// </summary>
        /// <param name="root">the rootmodule to calculate the dependent modules for</param>
        /// <exception cref="ArgumentNullException">if <paramref name="root"/> is null</exception>
        /// <exception cref="ModuleException">if one or more modules could not be created</exception>
        /// <returns>A ordered collection of ModuleReferences to be considered in the given order.</returns>
        internal static ModuleReferenceCollection CalculateOrder(ModuleGraphNode root)
        {
            Collection<Exception> e = new Collection<Exception>();
            // The first error gathered here is thrown to the caller.
            ModuleReferenceCollection result = CalculateOrder(root, ref e);
            if (e.Count > 0)
            {
                throw e[0];
            }
            return result;
        }

        /// <summary>
        /// Calculates a "sorted" collection of dependent ModuleReferences from the given rootNode
        /// </summary>
        /// <param name="root">the rootmodule to calculate the dependent modules for</param>
        /// <param name="exceptions">
        /// A possibly already initiated or empty collection of exceptions,
        /// that is used to add potential exceptions to.
        /// </param>
        /// <exception cref="ArgumentNullException">if <paramref name="root"/> or <paramref name="exceptions"/> is null</exception>
        /// <exception cref="ModuleException">if one or more modules could not be created</exception>
        /// <returns>A ordered collection of ModuleReferences to be considered in the given order.</returns>
        internal static ModuleReferenceCollection CalculateOrder(ModuleGraphNode root, ref Collection<Exception> exceptions)
        {
            //First populate include-part of graph
            OneToMany include = new OneToMany();
            // Population failures go into exceptions and the graph is built from whatever was
            // read.
            PopulateGraph(root, include, ref exceptions);

            //retrieve the sorted nodes (not including the root node)
            List<ModuleGraphNode> sortedNodes = Sort(include);
            // The root is always a key, so it is always in the sorted output and is removed here.
            sortedNodes.Remove(root);

            //Create a collection of ModuleReferences from the nodes
            ModuleReferenceCollection returnVal = new ModuleReferenceCollection();
            foreach (ModuleGraphNode node in sortedNodes)
            {
                returnVal.Add(node.Module);
            }

            return returnVal;
        }

        /// <summary>
        /// Find the nodes in the given graph not having any children
        /// </summary>
        /// <param name="graph">The graph</param>
        /// <returns>A list of nodes having no children</returns>
        private static List<ModuleGraphNode> FindLeafNodes(OneToMany graph)
        {
            List<ModuleGraphNode> returnVal = new List<ModuleGraphNode>();
            foreach (KeyValuePair<ModuleGraphNode, List<ModuleGraphNode>> element in graph)
            {
                if (element.Value.Count == 0)
                {
                    returnVal.Add(element.Key);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Sorts the nodes in the graphs such that the original dependency-order is retained
        /// </summary>
        /// <param name="includeGraph">The dependency/include-graph to "sort"</param>
        /// <returns>The nodes in dependency order.</returns>
        private static List<ModuleGraphNode> Sort(OneToMany includeGraph)
        {
            // Works on a copy of the dictionary, but the lists are shared, so removing includes
            // below also empties them in includeGraph.
            OneToMany graph = new OneToMany(includeGraph);
            List<ModuleGraphNode> sortedList = new List<ModuleGraphNode>();
            List<ModuleGraphNode> leafNodes = null;

            // Repeats until a pass finds no leaves, which happens once the graph is empty.
            while (leafNodes == null || leafNodes.Count > 0)
            {
                leafNodes = FindLeafNodes(graph);
                // No leaves while nodes remain means a dependency cycle; the node with the fewest
                // includes is taken, ties going to the lowest ordinal name, to break it.
                if (leafNodes.Count == 0 && graph.Count > 0)
                {
                    // Here we'll try and find another likely first module to deal with by taking
                    // the graph key that has the lowest number of dependents.  This doesn't have to be
                    // perfect; for the most part as we find items that have dependents we will remove them
                    // from those lower graph nodes and thus clear up the entire dependency graph.
                    int dependentCount = Int32.MaxValue;
                    ModuleGraphNode lowestDependencyNode = null;
                    foreach (KeyValuePair<ModuleGraphNode, List<ModuleGraphNode>> element in graph)
                    {
                        int thisDependentCount = element.Value.Count;
                        // Runs only once a node has been chosen, because dependentCount starts at
                        // Int32.MaxValue and no count equals that.
                        if (dependentCount == thisDependentCount && String.Compare(lowestDependencyNode.ToString(), element.Key.ToString(), StringComparison.Ordinal) > 0)
                        {
                            lowestDependencyNode = element.Key;
                        }
                        if (thisDependentCount < dependentCount)
                        {
                            lowestDependencyNode = element.Key;
                            dependentCount = thisDependentCount;
                        }
                    }

                    if (lowestDependencyNode != null)
                    {
                        leafNodes.Add(lowestDependencyNode);
                    }
                }

                // Ordering the leaf nodes onto the OneToMany graph can lead to them being placed
                // in an order that doesn't depend on the user's dependencies--it will lead them
                // to be sorted by their full names lexigraphically.
                SortedDictionary<string, ModuleGraphNode> orderedLeafNodes = new SortedDictionary<string, ModuleGraphNode>();
                foreach (ModuleGraphNode leafNode in leafNodes)
                {
                    // Duplicate ToString values among leaves would make Add throw.
                    orderedLeafNodes.Add(leafNode.ToString(), leafNode);
                }

                foreach (ModuleGraphNode leafNode in orderedLeafNodes.Values)
                {
                    sortedList.Add(leafNode);
                    // Each placed leaf is removed from every include list, so nodes that depended
                    // only on it become leaves in the next pass.
                    graph.Remove(leafNode);
                    foreach (List<ModuleGraphNode> element in graph.Values)
                    {
                        if (element.Contains(leafNode))
                        {
                            element.Remove(leafNode);
                        }
                    }
                }
            }

            return sortedList;
        }
        /// <summary>
        /// Populates the include part of the module graph
        /// </summary>
        /// <param name="node">The node to populate for</param>
        /// <param name="includeGraphResult">The resulting include part of the graph</param>
        /// <param name="exceptions">Any exceptions encountered as consequence of missing dependent plugins</param>
        private static void PopulateGraph(ModuleGraphNode node, OneToMany includeGraphResult, ref Collection<Exception> exceptions)
        {
            // Visited check: each node is expanded once, which stops recursion on cycles and
            // shared dependencies.
            if (!includeGraphResult.ContainsKey(node))
            {
                List<ModuleGraphNode> thisIncludes = new List<ModuleGraphNode>();
                // The node is registered before its includes are read, so a failure still leaves
                // it in the graph, with whatever includes were read before the failure.
                includeGraphResult[node] = thisIncludes;

                try
                {
                    foreach (ModuleGraphNode thisInclude in node.Includes)
                    {
                        thisIncludes.Add(thisInclude);
                        PopulateGraph(thisInclude, includeGraphResult, ref exceptions);
                    }
                }
                catch (Exception ex)
                {
                    // A failure stops the remaining includes of this node only; siblings elsewhere
                    // still get populated.
                    exceptions.Add(ex);
                }
            }
        }
    }
}

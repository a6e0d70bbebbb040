/*
 * Directed graph keyed by vertex value, where each vertex carries an optional annotation and each
 * edge an annotation stored with its source. Every edge is recorded twice, in the source's
 * outgoing map and the target's incoming set, and AddEdge, RemoveEdge, RemoveVertex and ClearEdges
 * update both sides together so the two views agree. Lookups report unknown vertices through a
 * false result or a default or null value rather than throwing. TopologicalSort walks the graph
 * depth-first, producing a finishing order and collecting any cycles it meets. Graph<TVertex> is
 * the unannotated form.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    class GenericGraph<TVertex, TVertexAnnotation, TEdgeAnnotation>
    {
        #region Properties
        /// <summary>
        /// Maps each vertex to its Node; every endpoint of any edge is also a key here, since
        /// AddEdge inserts missing endpoints.
        /// </summary>
        private Dictionary<TVertex, Node> Nodes { get; set; }

        public ICollection<TVertex> Vertices
        {
            get
            {
                // Returns the live key collection, so it reflects later additions and removals,
                // and changing the graph while enumerating it throws.
                return this.Nodes.Keys;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Passing null selects the ICollection overload, which then builds an empty dictionary.
        /// </summary>
        public GenericGraph()
            : this(null)
        {
        }

        public GenericGraph(int capacity)
        {
            this.Nodes = new Dictionary<TVertex, Node>(capacity);
        }

        public GenericGraph(ICollection<TVertex> vertices)
        {
            if ( vertices == null )
            {
                this.Nodes = new Dictionary<TVertex, Node>();
                return;
            }

            // Sized to the vertex count; a vertex listed twice in the input makes Dictionary.Add
            // throw ArgumentException.
            this.Nodes = new Dictionary<TVertex, Node>(vertices.Count);
            foreach ( TVertex vertex in vertices )
            {
                this.Nodes.Add(vertex, new Node());
            }
        }
        #endregion

        #region Public Methods

        #region Vertex methods
        public bool AddVertex(TVertex vertex)
        {
            return AddVertex(vertex, default(TVertexAnnotation));
        }

        public bool AddVertex(TVertex vertex, TVertexAnnotation annotation)
        {
            // An existing vertex keeps its annotation and edges; the call reports false instead of
            // overwriting.
            if ( this.Nodes.ContainsKey(vertex) )
            {
                return false;
            }

            this.Nodes.Add(vertex, new Node(annotation));
            return true;
        }

        public bool HasVertex(TVertex vertex)
        {
            return this.Nodes.ContainsKey(vertex);
        }

        public TVertexAnnotation GetVertexAnnotation(TVertex vertex)
        {
            TVertexAnnotation annotation;
            // Returns default(TVertexAnnotation) for an unknown vertex, so a missing vertex looks
            // like a stored default; the out overload tells them apart.
            GetVertexAnnotation(vertex, out annotation);
            return annotation;
        }

        public bool GetVertexAnnotation(TVertex vertex, out TVertexAnnotation annotation)
        {
            annotation = default(TVertexAnnotation);

            Node node = null;
            if ( !this.Nodes.TryGetValue(vertex, out node) || node == null )
            {
                return false;
            }

            annotation = node.Annotation;
            return true;
        }

        public bool SetVertexAnnotation(TVertex vertex, TVertexAnnotation annotation)
        {
            Node node = null;
            if ( !this.Nodes.TryGetValue(vertex, out node) || node == null )
            {
                return false;
            }

            node.Annotation = annotation;
            return true;
        }

        public bool RemoveVertex(TVertex vertex)
        {
            Node node = null;
            if ( !this.Nodes.TryGetValue(vertex, out node) || node == null )
            {
                return false;
            }

            // Edges are stored on both endpoints, so each neighbour's side is unlinked before the
            // vertex is dropped; otherwise neighbours would keep a removed key, and later
            // this.Nodes[...] lookups through them would throw.
            foreach ( TVertex sourceVertex in node.IncomingVertices )
            {
                this.Nodes[sourceVertex].OutgoingVertices.Remove(vertex);
            }

            foreach ( KeyValuePair<TVertex, TEdgeAnnotation> pair in node.OutgoingVertices )
            {
                this.Nodes[pair.Key].IncomingVertices.Remove(vertex);
            }

            this.Nodes.Remove(vertex);
            return true;
        }

        public void Clear()
        {
            this.Nodes.Clear();
        }
        #endregion

        #region Edge methods
        public bool AddEdge(TVertex source, TVertex target)
        {
            return AddEdge(source, target, default(TEdgeAnnotation));
        }

        public bool AddEdge(TVertex source, TVertex target, TEdgeAnnotation annotation)
        {
            Node sourceNode = null;
            Node targetNode = null;

            // Missing endpoints are created on demand, so adding an edge can also add one or two
            // vertices with default annotations.
            bool hasSource = this.Nodes.TryGetValue(source, out sourceNode);
            bool hasTarget = this.Nodes.TryGetValue(target, out targetNode);

            if ( !hasSource && !hasTarget )
            {
                sourceNode = new Node();
                targetNode = new Node();
                this.Nodes.Add(source, sourceNode);
                this.Nodes.Add(target, targetNode);
            }
            else if ( !hasSource )
            {
                sourceNode = new Node();
                this.Nodes.Add(source, sourceNode);
            }
            else if ( !hasTarget )
            {
                targetNode = new Node();
                this.Nodes.Add(target, targetNode);
            }
            else if ( sourceNode.OutgoingVertices.ContainsKey(target) )
            {
                //edge already exists
                return false;
            }

            // The duplicate check runs only when both endpoints already existed, since a newly
            // created node cannot hold the edge yet. The edge annotation lives in the source's
            // outgoing map, while the target only records the source in its incoming set.
            sourceNode.OutgoingVertices.Add(target, annotation);
            targetNode.IncomingVertices.Add(source);

            return true;
        }

        public TEdgeAnnotation GetEdgeAnnotation(TVertex source, TVertex target)
        {
            TEdgeAnnotation annotation;
            GetEdgeAnnotation(source, target, out annotation);
            return annotation;
        }

        public ICollection<TVertex> GetIncomingVertices(TVertex target)
        {
            ICollection<TVertex> incomingVertices = null;
            GetIncomingVertices(target, out incomingVertices);
            return incomingVertices;
        }

        public bool GetIncomingVertices(TVertex target, out ICollection<TVertex> incomingVertices)
        {
            incomingVertices = null;

            Node node = null;
            if ( !this.Nodes.TryGetValue(target, out node) || node == null )
            {
                return false;
            }

            // Hands out the node's own set, not a copy, so edits through it change incoming links
            // without touching the matching outgoing entries.
            incomingVertices = node.IncomingVertices;
            return true;
        }

        public ICollection<TVertex> GetOutgoingVertices(TVertex source)
        {
            ICollection<TVertex> outgoingVertices = null;
            GetOutgoingVertices(source, out outgoingVertices);
            return outgoingVertices;
        }

        public bool GetOutgoingVertices(TVertex source, out ICollection<TVertex> outgoingVertices)
        {
            outgoingVertices = null;

            Node node = null;
            if ( !this.Nodes.TryGetValue(source, out node) || node == null )
            {
                return false;
            }

            // Returns the live key view of the outgoing map; it reflects later edge changes.
            outgoingVertices = node.OutgoingVertices.Keys;
            return true;
        }

        public bool GetEdgeAnnotation(TVertex source, TVertex target, out TEdgeAnnotation annotation)
        {
            annotation = default(TEdgeAnnotation);

            Node node = null;
            if ( !this.Nodes.TryGetValue(source, out node) || node == null )
            {
                return false;
            }

            // False both when the source is unknown and when the edge is absent; annotation is
            // then default(TEdgeAnnotation).
            return node.OutgoingVertices.TryGetValue(target, out annotation);
        }

        public bool SetEdgeAnnotation(TVertex source, TVertex target, TEdgeAnnotation annotation)
        {
            Node node = null;
            if ( !this.Nodes.TryGetValue(source, out node) || node == null )
            {
                return false;
            }

            // Only existing edges are updated; unlike AddEdge, this never creates an edge or a
            // vertex.
            if ( !node.OutgoingVertices.ContainsKey(target) )
            {
                return false;
            }

            node.OutgoingVertices[target] = annotation;

            return true;
        }

        public bool RemoveEdge(TVertex source, TVertex target)
        {
            Node sourceNode = null;
            if ( !this.Nodes.TryGetValue(source, out sourceNode) || sourceNode == null )
            {
                return false;
            }

            Node targetNode = null;
            if ( !this.Nodes.TryGetValue(target, out targetNode) || targetNode == null )
            {
                return false;
            }

            // Returns true whenever both vertices exist, even if no edge joined them, because the
            // Remove results are not checked.
            sourceNode.OutgoingVertices.Remove(target);
            targetNode.IncomingVertices.Remove(source);

            return true;
        }

        public void ClearEdges()
        {
            // Vertices and their annotations stay; only the adjacency of every node is emptied.
            foreach ( var pair in this.Nodes )
            {
                pair.Value.OutgoingVertices.Clear();
                pair.Value.IncomingVertices.Clear();
            }
        }
        #endregion

        #region Path Traversal

        /// <summary>
        /// Depth-first sort: sortedVertex receives vertices in finishing order, so for an edge A→B,
        /// B is listed before A. Each cycle met is appended to cycles as the path slice from the
        /// revisited vertex to the current one, and the method returns true only when none were
        /// found. Both lists are cleared first, so callers may reuse them.
        /// </summary>
        public bool TopologicalSort(List<TVertex> sortedVertex, List<List<TVertex>> cycles)
        {
            // Clear out the cycles collection.
            cycles.Clear();

            // Reserve space for all the vertices up front.
            sortedVertex.Clear();
            // Capacity is set after Clear because setting it below the current Count throws.
            sortedVertex.Capacity = this.Nodes.Count;

            // Create a temporary list to contain our depth first search path.
            List<TVertex> path = new List<TVertex>(this.Nodes.Count);

            // Create a temporary set to contain all the vertices that we've
            // already visited.
            Set<TVertex> visitedVertex = new Set<TVertex>(this.Nodes.Count);

            // Starting a search from every unvisited vertex covers disconnected parts of the
            // graph; the outer order follows dictionary enumeration, so which valid order comes
            // out depends on the dictionary's contents.
            foreach(var pair in this.Nodes)
            {
                if (!visitedVertex.Contains(pair.Key))
                {
                    TopologicalSortVisit(pair.Key, pair.Value.OutgoingVertices.Keys, visitedVertex, path, sortedVertex, cycles);
                }
            }

            return cycles.Count <= 0;
        }
        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Recursive step. The path holds the vertices of the current descent, while isVisited
        /// keeps every vertex ever entered, so each vertex is expanded once. Recursion depth equals
        /// the longest descent, so very long chains need a deep call stack.
        /// </summary>
        void TopologicalSortVisit(TVertex source, ICollection<TVertex> targets, Set<TVertex> isVisited, List<TVertex> path, List<TVertex> sortedVertex, List<List<TVertex>> cycles)
        {
            // Add the vertex to the path we're taking through the graph to
            // keep track of the current depth first search path.
            path.Add(source);

            // add it to the visited list for optimization purposes.
            isVisited.Add(source);

            // Visit all the outgoing vertices
            foreach(var target in targets)
            {
                // If we haven't visited this vertex, visit it.
                if (!isVisited.Contains(target))
                {
                    TopologicalSortVisit(target, this.Nodes[target].OutgoingVertices.Keys, isVisited, path, sortedVertex, cycles);
                }
                    // Otherwise, if it is on the current path, we've got a cycle.
                else
                {
                    // A visited target still on the path means a back edge. For A→B→C→A, visiting
                    // C finds A at index 0 of [A, B, C], so the cycle [A, B, C] is recorded. A
                    // target whose search already finished is off the path, gives -1 and is not a
                    // cycle.
                    int index = path.IndexOf(target); 
                    if (index >= 0)
                    {
                        cycles.Add(path.GetRange(index, path.Count - index));
                    }
                }
            }

            // Add this vertex to the sorted list since it has no
            // more outgoing edges.
            sortedVertex.Add(source);

            // Fall back up this step in the depth search
            path.RemoveAt(path.Count - 1);
        }
        #endregion

        /// <summary>
        /// This class represents a vertex with its annotation and its adjacent vertices.
        /// It keeps the vertices with edges into it and the vertices it has edges to.
        /// For each outgoing vertex, the annotation of the connecting edge is stored.
        /// </summary>
        class Node
        {
            #region Properties
            public TVertexAnnotation Annotation { get; set; }

            /// <summary>
            /// Holds only the source vertices; the edge annotation is kept once, in the source's
            /// outgoing map.
            /// </summary>
            public Set<TVertex> IncomingVertices { get; private set; }

            /// <summary>
            /// Keyed by target vertex, with the edge's annotation as value; the keys alone give the
            /// adjacency that the sort walks.
            /// </summary>
            public Dictionary<TVertex, TEdgeAnnotation> OutgoingVertices { get; private set; }
            #endregion

            #region Constructors
            public Node()
                : this(default(TVertexAnnotation))
            {
            }

            public Node(TVertexAnnotation annotation)
            {
                this.Annotation = annotation;
                this.IncomingVertices = new Set<TVertex>();
                this.OutgoingVertices = new Dictionary<TVertex, TEdgeAnnotation>();
            }
            #endregion
        }
    }

    /// <summary>
    /// Form for graphs needing no annotations; both annotation types are object, so AddVertex and
    /// AddEdge without an annotation store null.
    /// </summary>
    class Graph<TVertex> : GenericGraph<TVertex, object, object>
    {
        public Graph()
        {
        }

        public Graph(int capacity)
            : base(capacity)
        {
        }

        public Graph(ICollection<TVertex> vertices)
            : base(vertices)
        {
        }
    }
}

/*
 * Describes one change to a network set. It records the network, an action name, a mode, and the
 * junctions and edges involved. Junctions and edges are added through AddJunction and AddEdge.
 * Each keeps a parallel id list, so an element whose Id was already added is skipped. The
 * HasJunction and HasEdge checks use those id lists.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	
	public class NetworkSetEventArgs :EventArgs
	{
		/// <summary>
		/// Values for Mode; these are plain static fields rather than constants, so they can be
		/// reassigned at runtime.
		/// </summary>
		public static int STANDARD  = 0;
		public static int EDIT = 1;
		
		/// <summary>
		/// Values for Action, which defaults to ADD.
		/// </summary>
		public static readonly string ADD = "Add";
		public static readonly string REMOVE = "Remove";
		public static readonly string UPDATE = "Update";
		public static readonly string UPDATEZ = "UpdateZ";
		public static readonly string SAVE = "Save";
		public static readonly string INTERVAL = "Interval";
		
		
		
		private INetworkSet _network;
		private List<IJunction> _junctions = new List<IJunction>();
		/// <summary>
		/// Ids of the junctions added through AddJunction, used only for duplicate checks;
		/// replacing Junctions through its setter does not touch this list.
		/// </summary>
		private List<string> _junctionIds = new List<string>();
		private List<IEdge> _edges = new List<IEdge>();
		private List<string> _edgeIds = new List<string>();
		private int _mode = STANDARD;
		private string _action = ADD;
		
		public NetworkSetEventArgs(INetworkSet network)
		{
			_network = network;
		}
		public INetworkSet NetWork {
			get { return _network; }
			set { _network = value;}
		}
		public string Action {
			get { return _action;}
			set { _action = value;}
		}
		
		public int Mode {
			get { return _mode; }
			set { _mode = value; }
		}
		
		public List<IJunction> Junctions{
			get { return _junctions; }
			set { _junctions = value; }
		}
		public List<IEdge> Edges{
			get { return _edges; }
			set { _edges = value; }
		}
		/// <summary>
		/// Keeps only the first junction seen for each id. For example, adding two junctions both
		/// with Id "J1" leaves one entry in Junctions and one in the id list. The lookup is a
		/// linear List.Contains scan.
		/// </summary>
		public void AddJunction(IJunction junction){
			string id = junction.Id;
			if (! _junctionIds.Contains(id)){
				_junctions.Add(junction);
				_junctionIds.Add(id);
			}
		}
		
		public bool HasJunction(string id){
			return _junctionIds.Contains(id);
		}
		
		/// <summary>
		/// Same first-wins rule as AddJunction, keyed on the edge's Id.
		/// </summary>
		public void AddEdge(IEdge edge){
			string id = edge.Id;
			if (! this._edgeIds.Contains(id)){
				_edges.Add(edge);
				_edgeIds.Add(id);
			}
		}
		
		public bool HasEdge(string id){
			return _edgeIds.Contains(id);
		}
	}
}

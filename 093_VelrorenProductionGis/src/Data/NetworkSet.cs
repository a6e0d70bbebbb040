/*
 * Keeps a graph of edges and junctions keyed by string id, where every element carries a
 * ShapeRecord whose id and name fields are kept in step with the element. Four hashtables hold the
 * shared state: junctions by id, junctions by their Custom object, edges by id, and a table from
 * each junction id to the list of edge ids that touch it. Add, remove and rename methods must
 * update these tables together. AddEdge stores the edge, then adds or reuses both end junctions
 * and asks ShapeRecord.UpdateShapeRecord to fill in a missing edge shape. It then recomputes the
 * cached extent from junction points and raises a change event unless notify is false. Per-subtype
 * renderer slots, event plumbing, export to point and line ShapeRecordSets, and a clone that
 * rebuilds the graph complete the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Data
{
	/// <summary> A NetworkSet is a set of shapes defining junctions and edges</summary>
	public class NetworkSet : INetworkSet, INetworkSetEdit, INetworkSetRenderer, ICloneable  {
		/// <summary> Constructor for NetworkSet</summary>
		public NetworkSet() {
			// Instance field initializers have already run, so these static descriptors always get
			// the default names (for example "_JID", "Name", "Shape"). They are shared by every
			// NetworkSet, and each new instance sets them again. Junction and edge name, type and
			// shape descriptors end up with identical names.
			_jidField.Type = FieldType.STRING;
			_jidField.Name = _jid;
			_jzField.Type = FieldType.DOUBLE;
			_jzField.Name = _jz;
			_jmField.Type = FieldType.DOUBLE;
			_jmField.Name = _jm;			
			_jtypeField.Name = _jtype;
			_jtypeField.Type = FieldType.STRING;
			_jnameField.Name = _jname;
			_jnameField.Type = FieldType.STRING;
			_jshapeField.Type = FieldType.SHAPE;
			_jshapeField.Name = _shape;

			_eidField.Type = FieldType.STRING;
			_eidField.Name = _eid;
			_enameField.Type = FieldType.STRING;
			_enameField.Name = _ename;
			_etypeField.Name = _etype;
			_etypeField.Type = FieldType.STRING;
			_emField.Type = FieldType.DOUBLE;
			_emField.Name = _em;
			_eshapeField.Type = FieldType.SHAPE;
			_eshapeField.Name = _shape;
		}
		
		/// <summary>
		/// The setter changes only this instance's string. The static JunctionIdField keeps the
		/// name it was given in the constructor, and no shown code reads _jid afterwards.
		/// </summary>
		public string JunctionIdFieldName {
			get { return _jid; }
			set { _jid = value;}
		}
		
		/// <summary>
		/// AddShapeRecordJunctionId uses this name to check whether a junction record has a Z
		/// field. When it has one, the zero is written through the static _jzField descriptor, not
		/// through a field looked up by this name.
		/// </summary>
		public string JunctionZFieldName {
			get {return _jz; }
			set { _jz = value; }
		}
		
		/// <summary>
		/// Used the same way as the Z name: only to check whether a junction record has an M field
		/// before zeroing it through _jmField.
		/// </summary>
		public string JunctionMFieldName {
			get {return _jm; }
			set { _jm = value; }
		}
		
		/// <summary>
		/// These static descriptors are the keys AddShapeRecordJunctionId and the change handlers
		/// pass to ShapeRecord.SetValue.
		/// </summary>
		public static IField JunctionShapeField {
			get { return _jshapeField; }
		}
		
		public static IField JunctionIdField {
			get { return _jidField; }
		}
		
		public static IField JunctionZField {
			get { return _jzField; }
		}
		
		public static IField JunctionMField {
			get { return _jmField; }
		}
		
		public static IField JunctionNameField{
			get { return _jnameField;}
		}
		
		public static IField JunctionTypeField{
			get { return _jtypeField;}
		}
		
		public string EdgeIdFieldName {
			get { return _eid; }
			set { _eid = value;}
		}
		
		public static IField EdgeIdField{
			get { return _eidField;}
		}
		

		public static IField EdgeNameField{
			get { return _enameField;}
		}
		
		public string EdgeNameFieldName{
			get {return _ename;}
			set { _ename = value;}
		}
		
		public string EdgeTypeFieldName{
			get { return _etype;}
			set { _etype = value;}
		}
		
		public static IField EdgeTypeField{
			get { return _etypeField;}
		}
		
		public static IField EdgeShapeField{
			get { return _eshapeField;}
		}
		
		public string EdgeMFieldName {
			get {return _em; }
			set { _em = value; }
		}
		
		public static IField EdgeMField {
			get { return _emField; }
		}
		
		
		/// <summary>
		/// Maintained by hand: incremented in AddEdge and decremented in RemoveEdge and
		/// RemoveJunction, separately from _edgesTable.Count.
		/// </summary>
		public int EdgeCount {
			get { return _edgeCount;}
		}
		
		/// <summary>
		/// AddJunction increments this counter, while RemoveJunction resets it to
		/// _junctionsTable.Count.
		/// </summary>
		public int JunctionCount {
			get { return _junctionCount;}
		}
		
		
		/// <summary>
		/// The setter also copies each field into JunctionFieldsByName under field.Name,
		/// overwriting any entry with the same name without clearing older ones. When two fields
		/// share a name, the later one in the list wins.
		/// </summary>
		public List<IField>  JunctionFields {
			get{ return _junctionFields;}
			set{ _junctionFields = value; 
				 foreach(IField field in _junctionFields) {
				 	JunctionFieldsByName[field.Name] = field;
				 }
			}
		}
		
		/// <summary>
		/// Same copying as JunctionFields, into EdgeFieldsByName; the first edge record's fields
		/// are assigned here by AddShapeRecordEdgeId.
		/// </summary>
		public List<IField>  EdgeFields {
			get{ return _edgeFields;}
			set{ _edgeFields = value; 
				foreach(IField field in _edgeFields) {
					EdgeFieldsByName[field.Name] = field;
				}
			}
		}
		
		/// <summary>
		/// Replacing this dictionary leaves JunctionFields as it was, so the two can drift apart.
		/// </summary>
		public Dictionary<string, IField> JunctionFieldsByName {
			get { return _junctionFieldsByName; }
			set { _junctionFieldsByName = value;}
		}

		
		public Dictionary<string, IField> EdgeFieldsByName {
			get { return _edgeFieldsByName; }
			set { _edgeFieldsByName = value;}
		}
		
		
		/// <summary>
		/// Convenience overload that always raises the change event and hooks the edge's handlers.
		/// </summary>
		public void AddEdge(IEdge edge) {
			AddEdge(edge, true);
		}
	
		/// <summary>
		/// A null edge does nothing and a null id throws. An id already in the table returns at
		/// once, so a duplicate changes nothing and gets no handlers. With notify false, records
		/// are written through BackDoorValue, no event is raised and no handlers are hooked.
		/// </summary>
		public void AddEdge(IEdge edge, bool notify) {
			if (edge != null) {
				string edgeId = edge.Id;
				if (edgeId == null) {
					throw new Exception(theUserSignature + " --> Edge id is missing");
				}
				if (!(_edgesTable.ContainsKey(edgeId))) {
					// The record is stamped with the edge id and name before storing, so the
					// stored edge's record always matches it.
					edge = AddShapeRecordEdgeId(edge, notify);
					_edgesTable.Add(edgeId, edge);
				    _edgeCount++;
					IJunction fromJunction = edge.FromJunction;
					IJunction toJunction = edge.ToJunction;
					// Each end is added if its id is new, or refreshed if it already exists, and
					// in both cases is linked to this edge id in the adjacency table.
					AddJunction(fromJunction, edge, notify);
					AddJunction(toJunction, edge, notify);
					// UpdateEdgeShape reads both end junctions' records, so it must run after
					// AddJunction has stamped them.
					UpdateEdgeShape(edge);
					// The extent is built from junction points only, so it is recomputed once both
					// ends are present.
					_extent = GetExtent();

					if(notify) {
					NetworkSetEventArgs message = new NetworkSetEventArgs(this);
					message.AddEdge(edge);
					RaiseChangedEvent(message);
					}
				} 
				else 
				{
					return;
				}
				// LinkJunctionToEdges skips an edge id that is already in the junction's list, so
				// calling it again after AddJunction still leaves one entry per edge.
				LinkJunctionToEdges(edge.FromJunction, edge);
				LinkJunctionToEdges(edge.ToJunction, edge);
				// Each handler is removed before it is added. Delegates for the same target and
				// method compare equal, so an edge added again never ends up subscribed twice.
				if(notify) {
					edge.OnValueChanged -= new EventHandler<StringEventArgs>(edge_OnValueChanged);
					edge.OnIdChanged -= new EventHandler<StringEventArgs>(edge_OnIdChanged);
					edge.OnNameChanged -= new EventHandler<StringEventArgs>(edge_OnNameChanged);
					edge.OnValueChanged += new EventHandler<StringEventArgs>(edge_OnValueChanged);
					edge.OnIdChanged += new EventHandler<StringEventArgs>(edge_OnIdChanged);
          			edge.OnNameChanged += new EventHandler<StringEventArgs>(edge_OnNameChanged);
          		}
			}
		}

		/// <summary>
		/// Copies the edge's new name into its record under the edge name descriptor and raises an
		/// UPDATE message for that edge. The sender must be an IEdge whose Value is a ShapeRecord.
		/// </summary>
		private void edge_OnNameChanged(object sender , StringEventArgs e) {
			IEdge edge = sender as IEdge;
			ShapeRecord record = (ShapeRecord) edge.Value;
			record.SetValue(_enameField, edge.Name);
			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
			message.AddEdge(edge);
			message.Action = NetworkSetEventArgs.UPDATE;
			RaiseChangedEvent(message);
		}

		private void edge_OnIdChanged(object sender, StringEventArgs e)
		{
		
		}
		
		/// <summary>
		/// Re-keys the edge in _edgesTable and in both end junctions' lists, then writes the new id
		/// into the record. The new id must not already be a key, since Hashtable.Add throws on a
		/// duplicate.
		/// </summary>
		public void ChangeEdgeId(IEdge edge, string id){
			string oldId = edge.Id;
			edge.Id = id;
			_edgesTable.Remove(oldId);
			_edgesTable.Add(id, edge);
			// GetConnectedEdges returns the list stored in the adjacency table, so Remove edits it
			// in place. The two link calls then append the new id, for example [e1, e2] with e2
			// renamed to e9 becomes [e1, e9].
			GetConnectedEdges(edge.FromJunction.Id).Remove(oldId);
			GetConnectedEdges(edge.ToJunction.Id).Remove(oldId);
			LinkJunctionToEdges(edge.FromJunction, edge);
			LinkJunctionToEdges(edge.ToJunction, edge);
			ShapeRecord record = (ShapeRecord) edge.Value;
			record.SetValue(_eidField, id);
			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
			message.AddEdge (edge);
			message.Action = NetworkSetEventArgs.UPDATE;
			RaiseChangedEvent(message);
		}
		
		/// <summary>
		/// Sets the name on the edge and in its record, then raises UPDATE. The edge tables are
		/// untouched because they are keyed by id.
		/// </summary>
		public void ChangeEdgeName(IEdge edge, string name){
			string edgeName = edge.Name;
			edge.Name = name;
			ShapeRecord record = (ShapeRecord) edge.Value;
			record.SetValue(_enameField, name);
			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
			message.AddEdge (edge);
			message.Action = NetworkSetEventArgs.UPDATE;
			RaiseChangedEvent(message);
		}

		/// <summary>
		/// The adjacency list moves from the old key to the new one unchanged; it holds edge ids,
		/// so no edge entries need rewriting. The edges themselves still refer to the junction
		/// object, whose Id is now the new value.
		/// </summary>
		public void ChangeJunctionId (IJunction junction, string id){
			string oldId = junction.Id;
			junction.Id = id;
			_junctionsTable.Remove(oldId);
			_junctionsTable.Add (id, junction);
			// A junction with no edges has no adjacency entry, so there is nothing to move.
			if (_junctionsToEdgesTable.ContainsKey(oldId)) {
				object links = _junctionsToEdgesTable[oldId];
				_junctionsToEdgesTable.Remove(oldId);
				_junctionsToEdgesTable[id] = links;
			}
			ShapeRecord record = (ShapeRecord) junction.Value;
			record.SetValue(_jidField, id);
			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
			message.AddJunction (junction);
			message.Action = NetworkSetEventArgs.UPDATE;
			RaiseChangedEvent(message);
		}

		/// <summary>
		/// Only the record's name field is written and an UPDATE is raised; the junction's Name
		/// property is not set here.
		/// </summary>
		public void ChangeJunctionName (IJunction junction, string name){
			ShapeRecord record = (ShapeRecord) junction.Value;
			record.SetValue(_jnameField, name);
			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
			message.AddJunction(junction);
			message.Action = NetworkSetEventArgs.UPDATE;
			RaiseChangedEvent(message);
		}
		
		/// <summary>
		/// Looks the junction up by id, so only a junction already in the set is registered. It
		/// only adds: an existing entry for the same Custom key is kept, and an entry for an
		/// earlier Custom value stays in the table.
		/// </summary>
		public void ChangeJunctionCustom(IJunction junction) {
			if (junction!=null) {
				string junctionId = junction.Id;
				junction = GetJunction(junctionId);
				if (junction!=null) {
					if (junction.Custom != null) {
						if (!_junctionsCustomTable.ContainsKey(junction.Custom)){
							_junctionsCustomTable.Add(junction.Custom, junction);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The event's string carries the edge id. An id this set does not hold is ignored, so no
		/// message is raised for foreign edges.
		/// </summary>
		private void edge_OnValueChanged(object sender, StringEventArgs e) {	
			string edgeId = e.Value;
			IEdge edge = GetEdge(edgeId);
			if (edge != null) {
				NetworkSetEventArgs message = new NetworkSetEventArgs(this);
				message.Action = NetworkSetEventArgs.UPDATE;			
				message.AddEdge(edge);
				RaiseChangedEvent(message);
			}			
		}
		
		/// <summary>
		/// Runs only when the edge record has no shape yet. Any exception from UpdateShapeRecord is
		/// caught, and the edge then keeps its shapeless record.
		/// </summary>
		private void UpdateEdgeShape (IEdge edge) {
			ShapeRecord edgeRecord = (ShapeRecord) edge.Value;
			ShapeRecord fromRecord = (ShapeRecord) edge.FromJunction.Value;
			ShapeRecord toRecord = (ShapeRecord) edge.ToJunction.Value;
			if (edgeRecord.GetValue(edgeRecord.ShapeField) == null) {
				try {
					ShapeRecord value = ShapeRecord.UpdateShapeRecord(edgeRecord, fromRecord, toRecord);
					edge.Value = value;
				} catch (Exception) {}
			}
		}
		
		/// <summary>
		/// Convenience overload that always raises a REMOVE event.
		/// </summary>
		public void RemoveEdge(IEdge edge) {
			RemoveEdge(edge, true);
		}
		
		// Remove a list of edges - typically to replace with subsitute
		public void RemoveElements(List<IEdge> edgesList, List<IJunction> junctionsList)
		{
		    // Collects everything into one REMOVE message and raises it once, instead of one event
		    // per element. Edges go first, so when _removeConnectedEdges is set the junction
		    // removals no longer find them. Every listed element must exist, or the removal throws
		    // partway through.
		    NetworkSetEventArgs message = new NetworkSetEventArgs(this);
		    message.Action = NetworkSetEventArgs.REMOVE;
		    foreach(IEdge edge in edgesList)
		    {
		        RemoveEdge(edge,false);
                message.AddEdge(edge);
            }
		    foreach (IJunction junction in junctionsList)
		    {
		        RemoveJunction(junction, false);
                message.AddJunction(junction);
            }		    
		    RaiseChangedEvent(message);
		}
		
		/// <summary>
		/// Both end junctions lose only this edge's id, and an end's entry is dropped once its list
		/// is empty. An unknown id or a null edge throws, but only after the handlers have been detached.
		/// </summary>
		public void RemoveEdge(IEdge edge, bool notify) {
			// Handlers are detached before any check, so even a call that then throws leaves the
			// edge unhooked.
			if (edge != null) {
				edge.OnValueChanged 	-= new EventHandler<StringEventArgs>(edge_OnValueChanged);
				edge.OnIdChanged 	   	-= new EventHandler<StringEventArgs>(edge_OnIdChanged);
		 		edge.OnNameChanged 	   	-= new EventHandler<StringEventArgs>(edge_OnNameChanged);

				string edgeId = edge.Id;
				if (edgeId == null) {
					throw new Exception(theUserSignature + " --> Edge id is missing");
				}
				if ((_edgesTable.ContainsKey(edgeId))){
					IJunction fromJunction = edge.FromJunction;
					string junctionId = fromJunction.Id;
					// Both ends must be non-null, since their ids are read to unlink the edge from
					// each junction's list.
					UnlinkJunctionFromEdge(junctionId, edgeId);
					IJunction toJunction = edge.ToJunction;
					junctionId = edge.ToJunction.Id;
					UnlinkJunctionFromEdge(junctionId, edgeId);
					_edgesTable.Remove(edgeId);
					_edgeCount--;
					// Removing an edge does not remove its junctions; they stay in the set,
					// possibly with no adjacency entry left.
					_extent = GetExtent();
					if (notify) {
						NetworkSetEventArgs message = new NetworkSetEventArgs(this);
						message.Action = NetworkSetEventArgs.REMOVE;
	      				message.AddEdge(edge);
	      				RaiseChangedEvent(message);
	      				return;
					}
				}
				else {
					throw new Exception(theUserSignature + " --> Edge does not with id " + edgeId);
				}
			}
			else {
				throw new Exception(theUserSignature + " --> Edge is null");
			}
		}
		
		/// <summary>
		/// Convenience overload that always raises an ADD event and hooks the junction's handlers.
		/// </summary>
		public void AddJunction(IJunction junction) {
			AddJunction(junction, true);
		}
		
		/// <summary>
		/// A junction whose id is already stored is ignored without error or event. A null id makes
		/// Hashtable.ContainsKey throw. A Custom object already registered to another junction
		/// makes Hashtable.Add throw.
		/// </summary>
		public void AddJunction(IJunction junction, bool notify) {
			if (junction != null) {
				string junctionId = junction.Id;
				if (!_junctionsTable.ContainsKey(junctionId)){
					// Stamps the record with id and name and normalises Z before the junction is
					// stored.
					junction = AddShapeRecordJunctionId(junction, notify);
					_junctionsTable.Add(junctionId, junction);
					if (junction.Custom != null) {
						_junctionsCustomTable.Add(junction.Custom, junction);
					}
					_junctionCount++;
					// Recomputed here because this junction's point may widen the bounds.
					_extent = GetExtent();
					if (notify) {
						// As with edges, each handler is removed before it is added, so a junction
						// is never subscribed twice.
						junction.OnValueChanged -= new EventHandler<StringEventArgs>(junction_OnValueChanged);
						junction.OnNameChanged -= new EventHandler<StringEventArgs>(junction_OnNameChanged);
						junction.OnIdChanged -= new EventHandler<StringEventArgs>(junction_OnIdChanged);
						junction.OnValueChanged += new EventHandler<StringEventArgs>(junction_OnValueChanged);
						junction.OnNameChanged += new EventHandler<StringEventArgs>(junction_OnNameChanged);
						junction.OnIdChanged += new EventHandler<StringEventArgs>(junction_OnIdChanged);			      				      				
		      			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
		      			message.Action = NetworkSetEventArgs.ADD;
		      			message.AddJunction(junction);
		      			RaiseChangedEvent(message);
		      			return;
					}
				}
			}
			else {
				throw new Exception(theUserSignature + " --> Junction is null");
			}
		}
		
		public void RemoveJunction(IJunction junction) {
			RemoveJunction(junction, true);
		}

		/// <summary>
		/// Throws for a null junction or an id that is not stored, after detaching its handlers
		/// either way. The count is recomputed from the table rather than decremented.
		/// </summary>
		public void RemoveJunction(IJunction junction, bool notify) {
			if (junction != null) {
				junction.OnValueChanged -= new EventHandler<StringEventArgs>(junction_OnValueChanged);
				junction.OnNameChanged 	-= new EventHandler<StringEventArgs>(junction_OnNameChanged);
				junction.OnIdChanged 	-= new EventHandler<StringEventArgs>(junction_OnIdChanged);

				string junctionId = junction.Id;
				if (_junctionsTable.ContainsKey(junctionId)){
					if (junction.Custom != null) {
						_junctionsCustomTable.Remove(junction.Custom);
					}
					_junctionsTable.Remove(junctionId);
					_junctionCount = _junctionsTable.Count;

					// The message is always built but only filled and raised when notify is true.
					NetworkSetEventArgs message = new NetworkSetEventArgs(this);
					if (notify) {
						message.Action = NetworkSetEventArgs.REMOVE;
	      				message.AddJunction(junction);
	      			}
					// With _removeConnectedEdges true, every edge attached to this junction is
					// removed. Each such edge id is also taken out of the list at its other end.
					if(_removeConnectedEdges) {
						ArrayList edgeIds = GetConnectedEdges(junctionId);
						foreach (string edgeId in edgeIds) {
							if (_edgesTable.Contains(edgeId)){
								IEdge edge = _edgesTable[edgeId]  as IEdge;
								// Picks the edge's far end. For an edge A to B, removing B gives
								// otherId A, and removing A gives B. For a loop A to A, otherId is
								// A itself, whose entry is dropped below anyway.
								string otherId = edge.FromJunction.Id;
								if (otherId == junctionId) {
									otherId = edge.ToJunction.Id;
								}
								ArrayList connectedEdges = _junctionsToEdgesTable[otherId] as ArrayList;
								if (connectedEdges != null) {
									if (connectedEdges.Contains(edgeId)) {
										connectedEdges.Remove(edgeId);
										// An emptied list is dropped so the far junction shows up
										// in GetDisconnectedJunctions, matching
										// UnlinkJunctionFromEdge.
										if (connectedEdges.Count > 0) {
											_junctionsToEdgesTable[otherId] = connectedEdges;
										} 
										else {
											_junctionsToEdgesTable.Remove(otherId);
										}
									}
								}
								if (notify) {
		      						message.AddEdge(edge);
		      					}
								_edgesTable.Remove(edgeId);
						        _edgeCount--;
							}
						}	
					}
					// The junction's own adjacency entry is removed in every case. When connected
					// edges are not removed, those edges stay in _edgesTable and still reference
					// this junction.
					_junctionsToEdgesTable.Remove(junctionId);
					_extent = GetExtent();
					
					if (notify) {						
      					RaiseChangedEvent(message);
					}
				}
				else {
					throw new Exception(theUserSignature + " --> Junction does not exist with id " + junctionId);				
				}
			}
			else {
				throw new Exception(theUserSignature + " --> Junction is null");
			}
		}
		
		/// <summary>
		/// Writes the junction id and name into its record and sets Z and M to 0 when the record
		/// has fields by those names. It adopts the record's fields as the set's junction fields
		/// the first time, and replaces a NaN or infinite point Z with 0. The record's shape must
		/// be a Point, since its Z is read without a null check.
		/// </summary>
		private IJunction AddShapeRecordJunctionId(IJunction junction, bool notify){
			ShapeRecord record = (ShapeRecord) junction.Value;
			record.SetValue(_jidField, junction.Id);
			record.SetValue(_jnameField, junction.Name);
			if (record.FindField(_jz) != null) {
				record.SetValue(_jzField, 0d);
			}
			if (record.FindField(_jm) != null) {
				record.SetValue(_jmField, 0d);
			}
			// The first junction stamped defines JunctionFields, and later records do not change
			// it.
			if (_junctionFields.Count == 0) {
				JunctionFields = record.Fields;
			}
			IShape shape = record.GetValue(record.ShapeField) as IShape;
			Point point = shape as Point;
			if (double.IsNaN(point.Z) || double.IsInfinity(point.Z)) {
				point.Z = 0;
				record.SetValue(record.ShapeField, point);
			}
			// With notify false the record goes through BackDoorValue instead of the Value setter.
			if (notify) {
			junction.Value = record;
			}
			else {
				junction.BackDoorValue = record;
			}
			return junction;
		}
		
		/// <summary>
		/// Writes the edge id and name into the edge record; as with junctions, notify chooses
		/// Value or BackDoorValue. The first edge record stamped defines EdgeFields.
		/// </summary>
		private IEdge AddShapeRecordEdgeId(IEdge edge, bool notify){
			ShapeRecord record = (ShapeRecord) edge.Value;
			record.SetValue(_eidField, edge.Id);
			record.SetValue(_enameField, edge.Name);
			if (notify) {
			edge.Value = record;
			}
			else {
			edge.BackDoorValue = record;
			}
			if (_edgeFields.Count == 0) {
				EdgeFields = record.Fields;
			}
			return edge;
		}
		
		/// <summary>
		/// Used by AddEdge for each end. A null id throws. An existing id keeps the stored junction
		/// instance, which is then linked to the edge and hooked. A new id is stored and counted as
		/// in AddJunction, but without recomputing the extent or raising an event, both of which
		/// AddEdge does itself.
		/// </summary>
		public void AddJunction(IJunction junction, IEdge edge, bool notify) {
			if (junction != null) {
				string junctionId = junction.Id;
				if (junctionId == null) {
					throw new Exception(theUserSignature + " --> Junction id is missing");
				}
				Junction junc= null;
				if (_junctionsTable.ContainsKey(junctionId)) {
					junc = _junctionsTable[junctionId] as Junction;
					junction = AddShapeRecordJunctionId(junction, notify); // Update any attributes
					junc.Equals(junction);
					junction = junc;
				}
				else {
					// Hashtable.Add here throws if junction.Custom is already registered to
					// another junction.
					junction = AddShapeRecordJunctionId(junction, notify); 
					_junctionsTable.Add(junctionId, junction);
					if (junction.Custom != null) {
						_junctionsCustomTable.Add(junction.Custom, junction);
					}
					_junctionCount++;
				}
				LinkJunctionToEdges(junction, edge);
				if (notify) {
					junction.OnValueChanged -= new EventHandler<StringEventArgs>(junction_OnValueChanged);
					junction.OnNameChanged -= new EventHandler<StringEventArgs>(junction_OnNameChanged);
					junction.OnIdChanged -= new EventHandler<StringEventArgs>(junction_OnIdChanged);
					junction.OnValueChanged += new EventHandler<StringEventArgs>(junction_OnValueChanged);
					junction.OnNameChanged += new EventHandler<StringEventArgs>(junction_OnNameChanged);
					junction.OnIdChanged += new EventHandler<StringEventArgs>(junction_OnIdChanged);			      				      				
		      	}
			}
			else {
				throw new Exception(theUserSignature + " --> Junction is null");
			}
		}

		private void junction_OnIdChanged(object sender, StringEventArgs e) {
		}


		/// <summary>
		/// Copies the junction's new name into its record and raises UPDATE. The sender must be an
		/// IJunction whose Value is a ShapeRecord.
		/// </summary>
		private void junction_OnNameChanged(object sender , StringEventArgs e) {
			IJunction junction = sender as IJunction;
			ShapeRecord record = (ShapeRecord) junction.Value;
			record.SetValue(_jnameField, junction.Name);
			NetworkSetEventArgs message = new NetworkSetEventArgs(this);
			message.AddJunction(junction);
			message.Action = NetworkSetEventArgs.UPDATE;
			RaiseChangedEvent(message);
		}

		/// <summary>
		/// The event's string carries the junction id, and ids not held by this set are ignored.
		/// </summary>
		private void junction_OnValueChanged(object sender , StringEventArgs e) {	
			string junctionId = e.Value;
			IJunction junction = GetJunction(junctionId);
			if (junction != null) {
				NetworkSetEventArgs message = new NetworkSetEventArgs(this);
				message.Action = NetworkSetEventArgs.UPDATE;			
				message.AddJunction(junction);
				RaiseChangedEvent(message);
			}			
		}
		
		/// <summary>
		/// Keeps one ArrayList of edge ids per junction id with no duplicates. With J at [e1],
		/// linking e2 gives [e1, e2], and linking e1 again leaves it unchanged.
		/// </summary>
		private void LinkJunctionToEdges(IJunction junction, IEdge edge) {
			string junctionId = junction.Id;
			string edgeId = edge.Id;
			ArrayList edges = new ArrayList();
			if (_junctionsToEdgesTable.Contains(junctionId)){
				edges = _junctionsToEdgesTable[junctionId] as ArrayList;
				if (!(edges.Contains(edgeId))) {
					edges.Add(edgeId);
					_junctionsToEdgesTable[junctionId] = edges;
				}
			}
			else {
				edges.Add(edgeId);
				_junctionsToEdgesTable[junctionId] = edges;
			}
		}
		
		/// <summary>
		/// Takes the edge id out of the junction's list, and drops the junction's entry once its
		/// list is empty.
		/// </summary>
		private void UnlinkJunctionFromEdge(string junctionId, string edgeId) {
			if (_junctionsToEdgesTable.Contains(junctionId)){
				ArrayList links = _junctionsToEdgesTable[junctionId] as ArrayList;
				// ArrayList.Remove drops the first match and does nothing when the id is absent.
				// With [e1, e2], removing e2 leaves [e1], and removing e1 then empties it so the
				// entry goes.
				links.Remove(edgeId);
				if (links.Count == 0) {
					_junctionsToEdgesTable.Remove(junctionId);
				}
			}
		}
		
		/// <summary>
		/// Returns the stored list itself, so changes by the caller change the adjacency table. An
		/// unknown id gets a new empty list that is not stored.
		/// </summary>
		public ArrayList GetConnectedEdges(string junctionId) {
			ArrayList list = new ArrayList();
			if (_junctionsToEdgesTable.ContainsKey(junctionId)){
				list = _junctionsToEdgesTable[junctionId] as ArrayList;
			}
			return list;
		}
		
		/// <summary>
		/// A new list on each call, so callers may modify it while the set changes; its order
		/// follows the hashtable and is not fixed.
		/// </summary>
		public ArrayList Edges {
			get { return new ArrayList(_edgesTable.Values); }			
		}

		/// <summary>
		/// Returns null for a null or unknown id, and also when the stored object is not of class
		/// Edge, because of the as cast.
		/// </summary>
		public IEdge GetEdge(string edgeId){
			Edge edge = null;
			if (edgeId != null) {
				if (_edgesTable.ContainsKey(edgeId)){
					edge = _edgesTable[edgeId] as Edge;
				}
			}
			return edge;
		}
		
		public IJunction GetJunction(string junctionId) {
			Junction junction = null;
			if (junctionId != null) {
				if (_junctionsTable.ContainsKey(junctionId)){
					junction = _junctionsTable[junctionId] as Junction;
				}
			}
			return junction;
		}
		
		/// <summary>
		/// Junctions are checked first, so if an edge and a junction share an id the junction is
		/// returned.
		/// </summary>
		public IIdentifier GetElement(string id) {
			IIdentifier identifier = null;
			IJunction junction = GetJunction(id);
			if (junction == null) {
				IEdge edge = GetEdge(id);
				if (edge != null) {
					identifier = edge as IIdentifier;
				}
			}
			else {
				identifier = junction as IIdentifier;
			}
			return identifier;
		}
		
		/// <summary>
		/// Looks up by the Custom object's own equality and hash code; null or unknown keys return
		/// null.
		/// </summary>
		public IJunction GetJunctionFromCustom(object custom) {
			Junction value = null;
			if (custom != null) {
				if (_junctionsCustomTable.ContainsKey(custom)){
					value = _junctionsCustomTable[custom] as Junction;
				}
			}
			return value;
		}
		
		/// <summary>
		/// A junction counts as disconnected when it has no adjacency entry. This relies on every
		/// removal dropping an entry once its list is empty.
		/// </summary>
		public List<IJunction> GetDisconnectedJunctions() {
			List<IJunction> list = new List<IJunction>();
			foreach (DictionaryEntry dictionaryEntry in _junctionsTable) {
				string junctionId = dictionaryEntry.Key as string;
				if (!_junctionsToEdgesTable.Contains(junctionId)) {
					IJunction junction = GetJunction(junctionId);
					list.Add(junction);
				}
			}
			return list;
		}
		
		public bool HasDisconnectedJunctions() {
			List<IJunction> junctions = GetDisconnectedJunctions();
			return junctions.Count > 0;
		}
		
		public ArrayList Junctions {
			get { return new ArrayList(_junctionsTable.Values); }
		}
		
		public ShapeType ShapeType	{
			get { return global::Velroren.Production.Gis.Data.ShapeType.NETWORK; }
		}

		/// <summary>
		/// Every assignment raises the CRS event, even when the same system is assigned again.
		/// </summary>
		public ICoordinateSystem Crs {
			get { return _crs; }
			set { 
				_crs = value;
				RaiseCrsEvent();
			}
		}
		
		/// <summary>
		/// Checks the cached _extent, which is refreshed only by adds and removes, not the live
		/// Extent property.
		/// </summary>
		public bool IsValid() {
			bool valid = true;
			if (_extent == null) {
				valid = false;
			}
			else {
				valid = _extent.IsValid();
			}
			return valid;
		}
		
		/// <summary>
		/// True when no CRS is set or its code differs from the screen coordinate system's code.
		/// Only a screen CRS counts as not anchored.
		/// </summary>
		public bool IsAnchored() {
			bool anchored = true;
			if (_crs != null) {
				anchored = (_crs.Code != CoordinateSystem.GetScreen().Code);
			}
			return anchored;
		}
		
		/// <summary>
		/// An invalid cached extent, for example one from an empty set, is passed through
		/// GeneralMapUtilities.AdjustExtent before being returned.
		/// </summary>
		public IExtent ValidExtent {
			get {
				if (IsValid()) {
					return _extent;
				}
				return GeneralMapUtilities.AdjustExtent(_extent);
			}
		}
		
		public string Id {
			get { return _id; }
			set { _id = value; }
		}
		
		public string Name	{
			get { return _name; }
			set { _name = value; }
		}

		public string Category {
			get { return _category;}
			set { _category = value;}
		}

		/// <summary>
		/// Each of these setters also stores the renderer as the STANDARD subtype entry and raises
		/// a renderer event. The point label, line label and point selection setters build their
		/// event arguments without a subtype.
		/// </summary>
		public object PointSymbolRenderer {
			get { return _pointSymbolRenderer; }
			set { _pointSymbolRenderer = value;
			      _pointSymbolRendererList[MapSubType.STANDARD] = value;
				  RaiseRendererEvent(new RendererEventArgs(_pointSymbolRenderer, RendererType.POINTSYMBOL, MapSubType.STANDARD));
				}
		}
		
		public object LineSymbolRenderer {
			get { return _lineSymbolRenderer; }
			set { _lineSymbolRenderer = value; 
				  _lineSymbolRendererList[MapSubType.STANDARD] = value;
				  RaiseRendererEvent(new RendererEventArgs(_lineSymbolRenderer, RendererType.LINESYMBOL, MapSubType.STANDARD));
				}
		}
		
		public object PointLabelRenderer {
			get { return _pointLabelRenderer; }
			set { _pointLabelRenderer = value;
			      _pointLabelRendererList[MapSubType.STANDARD] = value;
				  RaiseRendererEvent(new RendererEventArgs(_pointLabelRenderer, RendererType.POINTLABEL));
				}
		}
		
		public object LineLabelRenderer {
			get { return _lineLabelRenderer; }
			set { _lineLabelRenderer = value; 
				  _lineLabelRendererList[MapSubType.STANDARD] = value;
				  RaiseRendererEvent(new RendererEventArgs(_lineLabelRenderer, RendererType.LINELABEL));
				}
		}
		
		public object PointSelectionRenderer {
			get { return _pointSelectionRenderer; }
			set { _pointSelectionRenderer = value;
			      _pointSelectionRendererList[MapSubType.STANDARD] = value;
				  RaiseRendererEvent(new RendererEventArgs(_pointSelectionRenderer, RendererType.POINTSELECTION));
				}
		}
		
		public object LineSelectionRenderer {
			get { return _lineSelectionRenderer; }
			set { _lineSelectionRenderer = value; 
				  _lineSelectionRendererList[MapSubType.STANDARD] = value;
				  RaiseRendererEvent(new RendererEventArgs(_lineSelectionRenderer, RendererType.LINESELECTION, MapSubType.STANDARD));
				}
		}
		

		/// <summary>
		/// A null renderer is ignored. Only the symbol setters raise a renderer event; the label
		/// and selection setters store silently.
		/// </summary>
		public void SetPointSymbolRenderer(object renderer, MapSubType mapSubType) {
			if (renderer != null) {
				_pointSymbolRendererList[mapSubType] = renderer;
				RaiseRendererEvent(new RendererEventArgs(renderer, RendererType.POINTSYMBOL, mapSubType));
			}
		}
		
		/// <summary>
		/// The getters return null for a subtype with no stored renderer, since TryGetValue leaves
		/// the default in place.
		/// </summary>
		public object GetPointSymbolRenderer(MapSubType mapSubType) {
			object value = null;
			_pointSymbolRendererList.TryGetValue(mapSubType, out value);
			return value;
		}
		
		public void SetPointLabelRenderer(object renderer, MapSubType mapSubType) {
			if (renderer != null) {
				_pointLabelRendererList[mapSubType] = renderer;
			}
		}
		
		public object GetPointLabelRenderer(MapSubType mapSubType) {
			object value = null;
			_pointLabelRendererList.TryGetValue(mapSubType, out value);
			return value;
		}
		
		public void SetPointSelectionRenderer(object renderer, MapSubType mapSubType) {
			if (renderer != null) {
				_pointSelectionRendererList[mapSubType] = renderer;
			}
		}
		
		public object GetPointSelectionRenderer(MapSubType mapSubType) {
			object value = null;
			_pointSelectionRendererList.TryGetValue(mapSubType, out value);
			return value;
		}
		
		public void SetLineSymbolRenderer(object renderer, MapSubType mapSubType) {
			if (renderer != null) {
				_lineSymbolRendererList[mapSubType] = renderer;
				RaiseRendererEvent(new RendererEventArgs(renderer, RendererType.LINESYMBOL, mapSubType));
			}
		}
		
		public object GetLineSymbolRenderer(MapSubType mapSubType) {
			object value = null;
			_lineSymbolRendererList.TryGetValue(mapSubType, out value);
			return value;
		}
		
		public void SetLineLabelRenderer(object renderer, MapSubType mapSubType) {
			if (renderer != null) {
				_lineLabelRendererList[mapSubType] = renderer;
			}
		}
		
		public object GetLineLabelRenderer(MapSubType mapSubType) {
			object value = null;
			_lineLabelRendererList.TryGetValue(mapSubType, out value);
			return value;
		}
		
		public void SetLineSelectionRenderer(object renderer, MapSubType mapSubType) {
			if (renderer != null) {
				_lineSelectionRendererList[mapSubType] = renderer;
			}
		}
		
		public object GetLineSelectionRenderer(MapSubType mapSubType) {
			object value = null;
			_lineSelectionRendererList.TryGetValue(mapSubType, out value);
			return value;
		}
		
		
		public Field PointKeyField {
			get { return _pointKeyField; }
			set { _pointKeyField = value; }
		}
		
		public Field LineKeyField {
			get { return _lineKeyField; }
			set { _lineKeyField = value; }
		}
		
		public IExtent Extent {
			get { return GetExtent(); }
		}

		/// <summary>
		/// Scans every junction point for the bounds. For junctions at (1, 5) and (4, 2) the extent
		/// is (1, 2) to (4, 5). Junctions whose shape is not a Point are skipped. With no points,
		/// min stays at positive infinity and max at negative infinity, and that inverted box is
		/// what is returned.
		/// </summary>
		private Extent GetExtent()
		{
			double minX = double.PositiveInfinity;
			double maxX = double.NegativeInfinity;
			double minY = double.PositiveInfinity;
			double maxY = double.NegativeInfinity;
			ICoordinateSystem crs = Crs;
			foreach (Junction junction in _junctionsTable.Values) {
				ShapeRecord record = junction.Value as ShapeRecord;
				IShape shape = record.GetValue(record.ShapeField) as IShape;
				Point point = shape  as Point;
				if (point != null) {
					double x = point.X;
					double y = point.Y;
					if (x > maxX ){
						maxX = x;
					}
					if (x < minX){
						minX = x;
					}
					if (y > maxY){
						maxY = y;
					}
					if (y < minY) {
						minY = y;
					}
				}
				
			}
			return new Extent(crs,minX,minY,maxX,maxY);
		}
		
		public NetworkSet SelectionSet {
			get { return _selectionSet; }
			set { _selectionSet = value; }
		}
		
		/// <summary>
		/// Empty arguments clear the selection. Otherwise elements are added to the existing
		/// selection, not in place of it. Only elements found here by id are added, using the
		/// instances this set stores. Adding an edge also adds its ends, and with notify false no
		/// events come from the selection set. Listeners are told in every case.
		/// </summary>
		public virtual void RaiseSelectionEvent(NetworkSetEventArgs args)  {
			if (args.Edges.Count == 0 && args.Junctions.Count==0) {
				_selectionSet = null;
			}
			else {
				if (_selectionSet == null) {
			    	_selectionSet = new NetworkSet();
				}
				if (args.Junctions.Count>0) {
					foreach(IJunction junction in args.Junctions) {
						IJunction junc = GetJunction(junction.Id);
						if (junc != null) {
							_selectionSet.AddJunction(junc, false);
						}
					}
				}
				if (args.Edges.Count>0) {
					foreach(IEdge edge in args.Edges) {
						IEdge eg = GetEdge(edge.Id);
						if (eg != null) {
							_selectionSet.AddEdge(eg, false);
						}
					}
				}
				
			}
			if (_OnNetworkSetSelected != null){
				_OnNetworkSetSelected(this, args);
			}
		}
		
        /// <summary>
        /// Backing delegates for the explicit events; Clone copies three of them directly.
        /// </summary>
        private EventHandler<RendererEventArgs> _OnNetworkSetRendererChanged;
		
        private EventHandler<NetworkSetEventArgs> _OnNetworkSetSelected;
		
        private EventHandler<NetworkSetEventArgs> _OnNetworkSetChanged;

		private EventHandler<EventArgs> _OnNetworkCrsChanged;
		
		public event EventHandler<RendererEventArgs> OnNetworkSetRendererChanged {
			add { _OnNetworkSetRendererChanged += value; }
			remove { _OnNetworkSetRendererChanged -= value; }
		}

		protected virtual void RaiseRendererEvent(RendererEventArgs args)
		{
			if (_OnNetworkSetRendererChanged!=null) {
				_OnNetworkSetRendererChanged(this, args);
			}
		}
		
		public event EventHandler<NetworkSetEventArgs> OnNetworkSetSelected {
			add { _OnNetworkSetSelected += value; }
			remove { _OnNetworkSetSelected -= value; }
		}

		public event EventHandler<NetworkSetEventArgs> OnNetworkSetChanged {
			add { _OnNetworkSetChanged += value; }
			remove { _OnNetworkSetChanged -= value; }
		}
		

		public event EventHandler<EventArgs> OnNetworkCrsChanged 
		{
			add { _OnNetworkCrsChanged += value; }
			remove	{_OnNetworkCrsChanged -= value; }
		}
		
		/// <summary>
		/// Listeners receive this set as sender; raising with no listeners does nothing.
		/// </summary>
		public virtual void RaiseChangedEvent(NetworkSetEventArgs args)
		{
			if (_OnNetworkSetChanged != null) {
				_OnNetworkSetChanged(this, args);
			}
		}
		
		/// <summary>
		/// The CRS event passes null as its event arguments.
		/// </summary>
		public virtual void RaiseCrsEvent() {
			if (_OnNetworkCrsChanged != null) {
				_OnNetworkCrsChanged (this, null);
			}
		}
		
		/// <summary>
		/// Collects the distinct end-junction records of all edges, using set.Match to skip records
		/// already added, with the point renderers and an id ending in "_point". Junctions with no
		/// edges are left out. If any edge lacks an end, the whole result is null.
		/// </summary>
		public ShapeRecordSet GetPointShapeRecordSet() {
			ShapeRecordSet set = new ShapeRecordSet();
			set.Crs = Crs;
			set.SymbolRenderer = PointSymbolRenderer;
			set.LabelRenderer = PointLabelRenderer;
			set.SelectionRenderer = PointSelectionRenderer;
			set.Id = Id + "_point";
			ArrayList edges = Edges;
			IEnumerator enumerator = edges.GetEnumerator();
			enumerator.Reset();
			foreach (Edge edge in edges) {
				if (edge.FromJunction == null || edge.ToJunction == null) {
					return null;
				}
				ShapeRecord fromRecord = edge.FromJunction.Value;
				ShapeRecord toRecord = edge.ToJunction.Value;
				if (fromRecord != null && !(set.Match(fromRecord))) {
					set.Add(fromRecord);
				}
				if (toRecord != null && !(set.Match(toRecord))) {
					set.Add(toRecord);
				}
			}
			return set;
		}
		
		/// <summary>
		/// Produces one record per edge with the line renderers and an id ending in "_line".
		/// </summary>
		public ShapeRecordSet GetLineShapeRecordSet() {
			ShapeRecordSet set = new ShapeRecordSet();
			set.Crs = Crs;
			set.SymbolRenderer = LineSymbolRenderer;
			set.LabelRenderer = LineLabelRenderer;
			set.SelectionRenderer = LineSelectionRenderer;
			set.Id = Id + "_line";
			ArrayList edges = Edges;
			IEnumerator enumerator = edges.GetEnumerator();
			enumerator.Reset();
			foreach (Edge edge in edges) {
				ShapeRecord value = edge.Value;
				ShapeRecord fromRecord = edge.FromJunction.Value;
				ShapeRecord toRecord = edge.ToJunction.Value;
			    ShapeRecord record = value;
				// An edge record without a shape gets a line built between its two junctions.
				if (value.GetValue(value.ShapeField) == null) {
					// The built record is only used in the set; unlike UpdateEdgeShape, it is not
					// assigned back to the edge.
					record = ShapeRecord.UpdateShapeRecord(value, fromRecord, toRecord);
				}
				// The set's shape type comes from the first edge record's shape.
				if (set.ShapeType == global::Velroren.Production.Gis.Data.ShapeType.UNKNOWN) {
					IField field = record.ShapeField;
					IShape shape = (IShape)record.GetValue(field);
					ShapeType shapeType = shape.ShapeType;
					set.ShapeType = shapeType;
				}
				set.Add(record);
			}
			return set;
		}
		
		/// <summary>
		/// Junctions are cloned first and indexed by id, so each cloned edge is repointed to cloned
		/// ends and AddEdge finds them already present. Events raised while building, including the
		/// CRS and renderer setters, reach no one, because listeners are copied only at the end.
		/// Only the STANDARD renderer entries are carried over, through the property setters.
		/// </summary>
		public object Clone() {
			NetworkSet cloned = new NetworkSet();
			ArrayList junctions = Junctions;
			IEnumerator enumerator = junctions.GetEnumerator();
			enumerator.Reset();
			Hashtable clonedJunctions = new Hashtable();
			foreach (Junction junction in junctions) {
				Junction value = junction.Clone() as Junction;
				clonedJunctions.Add(junction.Id, value);
				cloned.AddJunction(value);
			}
			foreach (Edge edge in Edges) {
				Edge clonedEdge = edge.Clone()  as Edge;
				clonedEdge.FromJunction = clonedJunctions[clonedEdge.FromJunction.Id] as Junction;
				clonedEdge.ToJunction = clonedJunctions[clonedEdge.ToJunction.Id] as Junction;
				cloned.AddEdge(clonedEdge);
			}
			cloned.Crs = Crs;
			cloned.Id = Id;
			cloned.Category = Category;
			cloned.LineKeyField = LineKeyField;
			cloned.LineLabelRenderer = LineLabelRenderer;
			cloned.LineSelectionRenderer = LineSelectionRenderer;
			cloned.LineSymbolRenderer = LineSymbolRenderer;
			cloned.PointKeyField = PointKeyField;
			cloned.PointLabelRenderer = PointLabelRenderer;
			cloned.PointSelectionRenderer = PointSelectionRenderer;
			cloned.PointSymbolRenderer = PointSymbolRenderer;			
			// Delegates are immutable, so the clone starts with the same listeners, but later
			// subscriptions on either set are not seen by the other. The CRS listeners are not
			// copied.
			cloned._OnNetworkSetChanged = _OnNetworkSetChanged;
			cloned._OnNetworkSetRendererChanged = _OnNetworkSetRendererChanged;
			cloned._OnNetworkSetSelected = _OnNetworkSetSelected;
			cloned.Editable = Editable;
			return cloned;
		}
		
		private int _edgeCount;
		
		private int _junctionCount;
		
		private object _pointSymbolRenderer = null;

		private object _lineSymbolRenderer = null;

		private object _pointLabelRenderer = null;

		private object _lineLabelRenderer = null;

		private object _pointSelectionRenderer = null;

		private object _lineSelectionRenderer = null;

		private Field _pointKeyField = null;
		
		private Field _lineKeyField = null;
		
		private string theSignature = "NetworkSet:";
		
		/// <summary>
		/// Prefix for the messages of exceptions thrown by add and remove methods.
		/// </summary>
		private string theUserSignature = "Network:";
		
		private bool _editable;
		
		private bool _zGrounded = false;

		private static IField _jidField = new Field();

		private static IField _jzField = new Field();

		private static IField _jmField = new Field();
		
		private static IField _jshapeField = new Field();
		
		private static IField _jtypeField = new Field();
		
		private static IField _jnameField = new Field();
		
		private static IField _eidField = new Field();
		
		private static IField _enameField = new Field();
		
		private static IField _etypeField = new Field();
		
		private static IField _eshapeField = new Field();
		
		private static IField _emField = new Field();
		
		/// <summary>
		/// Junction id to junction object; the source of truth for junction lookups and the extent.
		/// </summary>
		private Hashtable _junctionsTable = new Hashtable();
		
		/// <summary>
		/// Junction Custom object to junction, filled on add and emptied on removal of a junction
		/// with a non-null Custom.
		/// </summary>
		private Hashtable _junctionsCustomTable = new Hashtable();
		
		private Hashtable _edgesTable = new Hashtable();
		
		/// <summary>
		/// Junction id to an ArrayList of edge id strings. A junction with no edges has no entry at
		/// all, which GetDisconnectedJunctions depends on.
		/// </summary>
		private Hashtable _junctionsToEdgesTable = new Hashtable();
		
		private LinkedList list = new LinkedList();
		
		private ICoordinateSystem _crs = CoordinateSystem.GetUnknown();
		
		private string _id = "UnknownId";
		
		private string _name = "UnknownName";
		
		private string _category = "Unknown";
		
		private string _jid = "_JID";

		private string _jz = "_JZ";

		private string _jm = "_JM";

		private string _shape = "Shape";
		
		private string _jtype = "SubType";

		private string _jname = "Name";
		
		private string _eid = "_EID";
		
		private string _ename = "Name";

		private string _etype = "SubType";

		private string _em = "_EM";
		
		private bool _removeConnectedEdges;
		
		private NetworkSet _selectionSet;
		
		private bool _pointLabelDisplayed = true;
		
		private bool _lineLabelDisplayed = true;
		
		private List<IField> _junctionFields = new List<IField>();
		
		private List<IField> _edgeFields = new List<IField>();
		
		/// <summary>
		/// Cached extent, refreshed on adds and removes; the Extent property and corner getters
		/// compute a fresh one instead.
		/// </summary>
		private IExtent _extent = new Extent();
		
		private int _maxEdgeIntervalPoints = 250;
		
		private Dictionary<MapSubType, object> _pointSymbolRendererList = new Dictionary<MapSubType, object>();
		
		private Dictionary<MapSubType, object> _pointLabelRendererList = new Dictionary<MapSubType, object>();

		private Dictionary<MapSubType, object> _pointSelectionRendererList = new Dictionary<MapSubType, object>();

		private Dictionary<MapSubType, object> _lineSymbolRendererList = new Dictionary<MapSubType, object>();

		private Dictionary<MapSubType, object> _lineLabelRendererList = new Dictionary<MapSubType, object>();

		private Dictionary<MapSubType, object> _lineSelectionRendererList = new Dictionary<MapSubType, object>();
		
		private Dictionary<string, IField> _junctionFieldsByName = new Dictionary<string, IField>();
		
		private Dictionary<string, IField> _edgeFieldsByName = new Dictionary<string, IField>();
		
		private bool _edited;
		
		private bool _split;
		
		private StorageType _storageType;
		
		private SetType _setType = SetType.NETWORKSET;
		
		private bool _interval = false;
		
		private Unit _intervalUnit = Unit.UNKNOWN;
		
		private double _intervalLength = Double.NaN;
		
		private int _zLevel = -1;
		
		public static string EDGE = "Edge";
		
		public static string JUNCTION = "Junction";
		
		public bool Editable {
		    get { return _editable;}
		    set { _editable = value;}
		}
		
		public bool Edited {
		    get { return _edited;}
		    set { _edited = value;}
		}

		public SetType SetType {
			get { return _setType; }
			set { _setType = value; }
		}
		
		/// <summary>
		/// The corner getters recompute from junctions, while the setters write the cached _extent,
		/// which the next add or remove overwrites.
		/// </summary>
		public IPoint LowerLeft {
		    get { IExtent extent = GetExtent();
				  return extent.LowerLeft;}
		    set { _extent.LowerLeft = value;}
		}

		public IPoint LowerRight {
		    get { IExtent extent = GetExtent();
				  return extent.LowerRight;}
		    set { _extent.LowerRight = value;}
		}
		
		public IPoint UpperRight {
		    get { IExtent extent = GetExtent();
				  return extent.UpperRight;}
		    set { _extent.UpperRight = value;}
		}
		
		public IPoint UpperLeft {
		    get { IExtent extent = GetExtent();
				  return extent.UpperLeft;}
		    set { _extent.UpperLeft = value;}
		}
		
		/// <summary>
		/// Minx through Maxy read and write the cached _extent, so they can differ from the corners
		/// computed by the getters above.
		/// </summary>
		public double Minx {
		    get { return _extent.Minx;}
		    set { _extent.Minx = value;}
		}
		
		public double Miny {
		    get { return _extent.Miny;}
		    set { _extent.Miny = value;}
		}
		
		public double Maxx {
		     get { return _extent.Maxx;}
		     set { _extent.Maxx = value;}
		}

		public double Maxy {
		     get { return _extent.Maxy;}
		     set { _extent.Maxy = value;}
		}

		/// <summary>
		/// Count is the number of junctions, not of edges.
		/// </summary>
		public  int Count {
		    get { return JunctionCount;}
		}

		public bool Split {
			get { return _split; }
		}
		
		public StorageType StorageType {
			get { return _storageType; }
			set { _storageType = value; }
		}
		
		/// <summary>
		/// The three interval setters raise an EDIT/INTERVAL message only when the value changes.
		/// For EdgeIntervalLength, NaN never equals NaN, so assigning NaN over the default NaN
		/// raises the message every time.
		/// </summary>
		public bool EdgeInterval {
			get { return _interval; }
			set { bool changed = _interval != value;
				if (changed) {
					_interval = value;
					NetworkSetEventArgs message = new NetworkSetEventArgs(this);
					message.Mode = NetworkSetEventArgs.EDIT;
					message.Action = NetworkSetEventArgs.INTERVAL;
					RaiseChangedEvent(message);
				}
			}
		}
		
		public Unit EdgeIntervalUnit {
			get { return _intervalUnit; }
			set { bool changed = _intervalUnit != value;
				if (changed) {
					_intervalUnit = value;
					NetworkSetEventArgs message = new NetworkSetEventArgs(this);
					message.Mode = NetworkSetEventArgs.EDIT;
					message.Action = NetworkSetEventArgs.INTERVAL;
					RaiseChangedEvent(message);
				}
			}
		}
		
		public double EdgeIntervalLength {
			get { return _intervalLength; }
			set { bool changed = _intervalLength != value;
				if (changed) {
					_intervalLength = value;
					NetworkSetEventArgs message = new NetworkSetEventArgs(this);
					message.Mode = NetworkSetEventArgs.EDIT;
					message.Action = NetworkSetEventArgs.INTERVAL;
					RaiseChangedEvent(message);
				}
			}
		}
		
		public int MaxEdgeIntervalPoints {
			get { return _maxEdgeIntervalPoints; }
			set { _maxEdgeIntervalPoints = value; }
		}
		
		public bool PointLabelDisplayed {
			get { return _pointLabelDisplayed; }
			set { _pointLabelDisplayed = value; }
		}
		
		public bool LineLabelDisplayed {
			get { return _lineLabelDisplayed; }
			set { _lineLabelDisplayed = value; }
		}
		
		public bool ZGrounded {
			get { return _zGrounded; }
			set { _zGrounded = value; }
		}
		
		public int ZLevel {
			get { return _zLevel; }
			set { _zLevel = value; }
		}
	}
}

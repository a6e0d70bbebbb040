/*
 * Renders a join between query tables as SQL text, in one of three shapes fixed by which
 * constructor ran: a chain of entity definitions joined by their association relationships, a
 * comma-separated list of simple table references, or a left and right reference joined by a join
 * type and relationship. GetSql picks the shape from whichever fields are set, recurses into
 * nested references, and calls BuildOnClause to write the ON clause from the relationship's key
 * attributes. The ON clause takes its source and target table references from the internal setters
 * when they are present, and otherwise looks them up through Left and Right. Cacheable and
 * GetParameters walk the same structure.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Implementing the <c>IJoinedTableReference</c>.
    /// </summary>
    /// <calss>IJoinedTableReference</calss>
    public class JoinedTableReference : TableReference, IJoinedTableReference
    {
        #region private & protected members

        /// <summary>
        /// Optional extra condition, set only by the five-argument left/right constructor;
        /// BuildOnClause appends it after the key equalities, and GetParameters collects its
        /// parameters.
        /// </summary>
        private IConditional m_conditional;
        /// <summary>
        /// Relationship whose source and target keys drive the ON clause in the left/right form; it
        /// is null in the entity-chain and list forms.
        /// </summary>
        private IRelationship m_relationship;
        private JoinType m_joinType;
        /// <summary>
        /// Left and right sides in the left/right form; each may itself be a simple, constrained or
        /// joined reference.
        /// </summary>
        private ITableReference m_left;
        private ITableReference m_right;
        private bool m_naturalJoin;
        /// <summary>
        /// Set only by the six-argument constructor and exposed through Using; GetSql does not read
        /// it.
        /// </summary>
        private bool m_using;

        /// <summary>
        /// Entity chain for the first constructor. When it is set, BuildOnClause never looks up
        /// table references and falls back to entity names unless JoinSourceTableReference or
        /// JoinTargetTableReference were assigned.
        /// </summary>
        private IEntityDefinition[] m_entities;
        /// <summary>
        /// Table references for the comma-separated form; when this field is non-null, it alone
        /// decides Cacheable and GetParameters.
        /// </summary>
        private ISimpleTableReference[] m_simpleTblRefs;

        /// <summary>
        /// Explicit source-side reference for the ON clause; when it is null in the left/right
        /// form, the reference is searched for again through Left and Right.
        /// </summary>
        private ISimpleTableReference m_JoinSourceTableReference;
        private ISimpleTableReference m_JoinTargetTableReference;

        #endregion


        #region internal

        /// <summary>
        /// True only if every part is cacheable: each list entry in the list form, or both Left and
        /// Right in the left/right form. The entity-chain form has neither and reports true. List
        /// entries are cast to SimpleTableReference and sides to TableReference, so they must be
        /// those concrete classes.
        /// </summary>
        internal override bool Cacheable
        {
            get
            {
                if (m_simpleTblRefs != null)
                {
                    foreach (SimpleTableReference simpleTableReference in m_simpleTblRefs)
                    {
                        if (!simpleTableReference.Cacheable)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if ((m_left != null) && (m_right != null))
                {
                    if (!((TableReference)m_left).Cacheable)
                        return false;
                    if (!((TableReference)m_right).Cacheable)
                        return false;

                    return true;
                }

                return true;
            }
        }

        #endregion

        #region constructors		

        /// <summary>
        /// Requires two or more entities, because the chain form joins each entity to the next;
        /// null throws ArgumentNullException and a shorter array throws ArgumentException.
        /// </summary>
        internal JoinedTableReference(IEntityDefinition[] entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }
            if (entities.Length <= 1)
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidEntitiesArray, "entities");
            }
            m_entities = entities;
        }

        /// <summary>
        /// Accepts a single reference, unlike the entity form; GetSql then writes it with no
        /// separator.
        /// </summary>
        internal JoinedTableReference(ISimpleTableReference[] simpleTableReferences)
        {
            if (simpleTableReferences == null)
            {
                throw new ArgumentNullException("simpleTableReferences");
            }
            if (simpleTableReferences.Length < 1)
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidEntitiesArray, "simpleTableReferences");
            }
            m_simpleTblRefs = simpleTableReferences;
        }

        /// <summary>
        /// Same as the five-argument form, with no extra join conditional.
        /// </summary>
        internal JoinedTableReference(ITableReference left, ITableReference right, JoinType joinType, IRelationship relationship) : this(left, right, joinType, relationship, null) { }

        /// <summary>
        /// Checks only for nulls. Whether the relationship's entities can be found in Left and
        /// Right is not tested here; it is resolved when the ON clause is written, and a failed
        /// lookup throws there.
        /// </summary>
        internal JoinedTableReference(ITableReference left, ITableReference right, JoinType joinType, IRelationship relationship, IConditional conditional)
        {
            if (left == null)
            {
                throw new ArgumentNullException("left");
            }
            if (right == null)
            {
                throw new ArgumentNullException("right");
            }
            if (joinType == null)
            {
                throw new ArgumentNullException("joinType");
            }
            if (relationship == null)
            {
                throw new ArgumentNullException("relationship");
            }

            m_left = left;
            m_right = right;
            m_joinType = joinType;
            // Natural-join status is derived from the join type here, whereas the six-argument
            // constructor takes it as a separate flag.
            m_naturalJoin = joinType.Equals(JoinType.NATURAL_JOIN);
            m_relationship = relationship;
            m_conditional = conditional;
        }

        internal JoinedTableReference(IRelationship relationship, JoinType joinType, ITableReference left, ITableReference right, bool naturalJoin
                                             , bool isUsing)
        {
            if (left == null)
            {
                throw new ArgumentNullException("left");
            }
            if (right == null)
            {
                throw new ArgumentNullException("right");
            }
            if (joinType == null)
            {
                throw new ArgumentNullException("joinType");
            }
            if (relationship == null)
            {
                throw new ArgumentNullException("relationship");
            }

            // Fields are assigned before the checks below because GetSimpleTableReference reads
            // Left and Right.
            m_relationship = relationship;
            m_joinType = joinType;
            m_left = left;
            m_right = right;
            m_naturalJoin = naturalJoin;
            m_using = isUsing;

            // Resolves the relationship's source and target entities in the join sides now, so a
            // join whose entities cannot be located is refused at construction rather than during
            // SQL generation.
            if (GetSimpleTableReference(relationship, true, false) == null)
            {
                throw new ArgumentException(ResourceHelper.Exception_AmbiguousJoin(relationship.Name, relationship.SourceEntity.Name, "source"));
            }
            if (GetSimpleTableReference(relationship, false, false) == null)
            {
                throw new ArgumentException(ResourceHelper.Exception_AmbiguousJoin(relationship.Name, relationship.TargetEntity.Name, "source"));
            }
        }
        #endregion

        #region public

        #region IJoinedTableReference Members

        /// <summary>
        /// Returns the SimpleTableReferece for the join source entity.
        /// </summary>
        /// <returns> SimpleTableReference - if foundFalse - failed to locate a SimpleTableReference</returns>
        public ISimpleTableReference JoinSourceTableReference
        {
            // Null unless assigned through the internal setter; in that case BuildOnClause
            // performs its own lookup in the left/right form.
            get { return m_JoinSourceTableReference; }
            internal set
            {
                m_JoinSourceTableReference = value;
            }
        }
        /// <summary>
        /// Returns the SimpleTableReferece for the join target entity.
        /// </summary>
        /// <returns> SimpleTableReference - if foundFalse - failed to locate a SimpleTableReference</returns>
        public ISimpleTableReference JoinTargetTableReference
        {
            get { return m_JoinTargetTableReference; }
            internal set
            {
                m_JoinTargetTableReference = value;
            }
        }

        /// <summary>
        /// Returns the join relationship between the two entities in this JoinedTableReference.
        /// </summary>
        /// <returns> IRelationship - Returns join relationship between the two entities</returns>
        public IRelationship JoinRelationship
        {
            get { return m_relationship; }
        }

        /// <summary>
        /// Returns the join conditional to be used by the database join constructor
        /// </summary>
        public IConditional JoinConditional
        {
            get { return m_conditional; }
        }

        /// <summary>
        /// Returns the <c>JoinType</c> of this <c>jointable</c>.
        /// </summary>
        /// <returns> <C>JoinType</C> - Returns the type of the join</returns>
        public JoinType JoinType
        {
            get { return m_joinType; }
        }

        /// <summary>
        /// Returns the left <c>TableReference</c> in the jointable.
        /// </summary>
        /// <returns>ITableReference - Returns the left <c>TableReference</c> in the join </returns>
        public ITableReference Left
        {
            get { return m_left; }
        }

        /// <summary>
        /// Returns the right <c>TableReference</c> in the join.
        /// </summary>
        /// <returns> ITableReference - Returns the right <c>TableReference</c> in the join</returns>
        public ITableReference Right
        {
            get { return m_right; }
        }

        /// <summary>
        /// Returns flag indicating whether its a natural or explicit join.
        /// </summary>
        /// <returns> bool - Returns flag indicating whether its a natural or explicit join</returns>
        public bool NaturalJoin
        {
            get { return m_naturalJoin; }
        }

        /// <summary>
        /// Returns whether exists a using clause or not
        /// </summary>
        public bool Using
        {
            get { return m_using; }
        }

        /// <summary>
        /// The set of <c>SimpleTableReferences</c> in this <c>JoinedTableReference</c>
        /// </summary>
        /// <returns> IEnumerable&lt;ISimpleTableReference&gt; - Returns list of TableReferences</returns>
        public IEnumerable<ISimpleTableReference> SimpleTableReferences
        {
            // Null for the entity-chain and left/right forms.
            get { return m_simpleTblRefs; }
        }

        /// <summary>
        /// Returns the Sql representation of the JoinedTableReference
        /// </summary>
        /// <returns> Returns the Sql representation of the JoinedTableReference</returns>
        public override string Sql
        {
            get
            {
                // Delegates to GetSql with no bindings, connection or schema, so no schema prefix
                // is written in the entity-chain form.
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Returns type of the IJoinedTableReference
        /// </summary>
        /// <returns> Returns joined table reference type</returns>
        public override TableReferenceType Type
        {
            get { return TableReferenceType.JOINED_TABLE_REFERENCE; }
        }

        #endregion
        #endregion

        #region internal methods

        /// <summary>
        /// Returns the sql formated representation of the query object
        /// in the supplied string builder
        /// </summary>
        /// <param name="strBuilder">represents the string builder the sql
        /// representation will be outputted to.</param>
        internal void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }


        /// <summary>
        /// The first non-empty form wins: entity chain, then simple list, then left/right; if none
        /// applies, a single space is written. Bindings, connection and schema pass unchanged to
        /// nested references and the join conditional; schema is used directly only in the
        /// entity-chain form.
        /// </summary>
        internal void GetSql(StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection, string schema)
        {
            var numEntities = 0;
            var iEntity = 0;

            if ((m_entities != null) && (m_entities.Length > 1))
            {
                numEntities = m_entities.Length;

                // Walks adjacent pairs, so n entities give n-1 joins. Example with entities A, B,
                // C and schema S: the first pass writes "S.A JOIN S.B " plus an ON clause for A to
                // B, and the second writes "JOIN S.C " plus an ON clause for B to C.
                for (iEntity = 0; iEntity < (numEntities - 1); iEntity++)
                {
                    if (iEntity == 0)
                    {
                        if (string.IsNullOrEmpty(schema))
                            strBuilder.AppendFormat("{0} JOIN {1} ", m_entities[iEntity].Name, m_entities[iEntity + 1].Name);
                        else
                            strBuilder.AppendFormat("{0}.{1} JOIN {0}.{2} ", schema, m_entities[iEntity].Name, m_entities[iEntity + 1].Name);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(schema))
                            strBuilder.AppendFormat("JOIN {0} ", m_entities[iEntity + 1].Name);
                        else
                            strBuilder.AppendFormat("JOIN {0}.{1} ", schema, m_entities[iEntity + 1].Name);
                    }
                    // The ON clause for this pair follows the table it joins; if A has no
                    // association to B, nothing is written for that pair.
                    BuildOnClause(m_entities[iEntity], m_entities[iEntity + 1], strBuilder, parameterBindings, connection, schema);
                }
            }
            else if ((m_simpleTblRefs != null) && (m_simpleTblRefs.Length != 0))
            {
                numEntities = m_simpleTblRefs.Length;
                // Example: three references give "a, b, c", each written by its own GetSql.
                for (iEntity = 0; iEntity < numEntities; iEntity++)
                {
                    if (iEntity > 0)
                    {
                        strBuilder.Append(", ");
                    }
                    ((SimpleTableReference)m_simpleTblRefs[iEntity]).GetSql(strBuilder, parameterBindings, connection, schema);
                }
            }
            else if ((m_left != null) && (m_right != null) && (m_joinType != null) && (m_relationship != null))
            {
                // Each side is dispatched on its reported Type and cast to the matching concrete
                // class. Any type other than simple or constrained is treated as a nested
                // JoinedTableReference and written recursively, without surrounding parentheses.
                if (m_left.Type.Equals(TableReferenceType.SIMPLE_TABLE_REFERENCE))
                {
                    ((SimpleTableReference)m_left).GetSql(strBuilder, parameterBindings, connection, schema);
                }
                else if (m_left.Type.Equals(TableReferenceType.CONSTRAINED_TABLE_REFERENCE))
                {
                    ((ConstrainedTableReference)m_left).GetSql(strBuilder, parameterBindings, connection, schema);
                }
                else
                {
                    ((JoinedTableReference)m_left).GetSql(strBuilder, parameterBindings, connection, schema);
                }

                // The join keyword comes from the JoinType's own Sql text, padded by a space on
                // each side.
                strBuilder.AppendFormat(" {0} ", m_joinType.Sql);

                if (m_right.Type.Equals(TableReferenceType.SIMPLE_TABLE_REFERENCE))
                {
                    ((SimpleTableReference)m_right).GetSql(strBuilder, parameterBindings, connection, schema);
                }
                else if (m_right.Type.Equals(TableReferenceType.CONSTRAINED_TABLE_REFERENCE))
                {
                    ((ConstrainedTableReference)m_right).GetSql(strBuilder, parameterBindings, connection, schema);
                }
                else
                {
                    ((JoinedTableReference)m_right).GetSql(strBuilder, parameterBindings, connection, schema);
                }

                // The relationship keys pair the two sides, so the ON clause comes after the
                // right-hand table.
                BuildOnClause(m_relationship, strBuilder, parameterBindings, connection, schema);
            }
            else
            {
                strBuilder.Append(" ");
            }
        }

        /// <summary>
        /// Uses the first ASSOCIATION relationship declared on entity1 whose target is entity2.
        /// Relationships declared from entity2 to entity1 are not considered, and no match leaves
        /// the pair without an ON clause.
        /// </summary>
        private void BuildOnClause(IEntityDefinition entity1, IEntityDefinition entity2, StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection, string schema)
        {
            IRelationship relEntity1ToEntity2 = null;
            if ((entity1.Relationships != null) && (entity1.Relationships.Length != 0))
            {
                foreach (IRelationship relEntity1 in entity1.Relationships)
                {
                    if (relEntity1.RelationshipType.Equals(RelationshipType.ASSOCIATION) && relEntity1.TargetEntity.Equals(entity2))
                    {
                        relEntity1ToEntity2 = relEntity1;
                        break;
                    }
                }
            }

            if (relEntity1ToEntity2 != null)
            {
                BuildOnClause(relEntity1ToEntity2, strBuilder, parameterBindings, connection, schema);
            }
        }

        /// <summary>
        /// Takes the entity from the relationship's source or target, then searches the join sides
        /// with the matching side first: Left then Right for the source, Right then Left for the
        /// target. It returns a match only when exactly one is found; otherwise it throws or
        /// returns null, depending on throwOnError.
        /// </summary>
        private ISimpleTableReference GetSimpleTableReference(IRelationship relationship, bool forSource, bool throwOnError)
        {
            IEntityDefinition entity;
            if (forSource)
            {
                entity = relationship.SourceEntity;
            }
            else
            {
                entity = relationship.TargetEntity;
            }
            IList<ISimpleTableReference> strs;
            if (forSource)
            {
                strs = GetSimpleTableReferences(entity, new ITableReference[] { Left, Right });
            }
            else
            {
                strs = GetSimpleTableReferences(entity, new ITableReference[] { Right, Left });
            }
            if (strs.Count == 1)
            {
                return strs[0];
            }
            else if (throwOnError)
            {
                throw new ArgumentException(ResourceHelper.Exception_AmbiguousJoin(relationship.Name, entity.Name,
                                                                                   (forSource ? ResourceHelper.String_Source : ResourceHelper.String_Target)));
            }
            return null;
        }

        /// <summary>
        /// Searches depth-first: a nested join is searched through its own Left and Right, a
        /// constrained reference is tested through its inner simple reference, and anything else is
        /// treated as a simple reference. Matching uses QueryEntity.IsA against the entity. The
        /// loop stops at the first table source that yields any match, so a match on the first side
        /// hides one on the second.
        /// </summary>
        private IList<ISimpleTableReference> GetSimpleTableReferences(IEntityDefinition entityType, IList<ITableReference> tableSources)
        {
            List<ISimpleTableReference> simpleTableRefs = new List<ISimpleTableReference>(2);
            foreach (ITableReference tblRef in tableSources)
            {
                if (tblRef is JoinedTableReference)
                {
                    JoinedTableReference joinTblRef = (JoinedTableReference)tblRef;
                    simpleTableRefs.AddRange(joinTblRef.GetSimpleTableReferences(entityType, new ITableReference[] { joinTblRef.Left, joinTblRef.Right }));
                }
                else if (tblRef is ConstrainedTableReference)
                {
                    if (((IConstrainedTableReference)tblRef).TableReference.QueryEntity.IsA(entityType))
                    {
                        simpleTableRefs.Add(((IConstrainedTableReference)tblRef).TableReference);
                    }
                }
                else if (((ISimpleTableReference)tblRef).QueryEntity.IsA(entityType))
                {
                    simpleTableRefs.Add((ISimpleTableReference)tblRef);
                }
                if (simpleTableRefs.Count > 0)
                {
                    break;
                }
            }
            return simpleTableRefs;
        }

        /// <summary>
        /// Pairs source key attributes with target key attributes by position and writes them as
        /// equalities joined by AND. Example: source key (X1, X2) on correlation s and target key
        /// (Y1, Y2) on t give " ON s.X1 = t.Y1 AND s.X2 = t.Y2"; source attributes beyond the
        /// target key's length are skipped.
        /// </summary>
        private void BuildOnClause(IRelationship relationship, StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection, string schema)
        {
            int iAttribute = 0;

            if (relationship == null)
            {
                throw new ArgumentNullException("relationship");
            }
            if (strBuilder == null)
            {
                throw new ArgumentNullException("strBuilder");
            }

            strBuilder.Append(" ON ");
            foreach (IAttributeDefinition attr in relationship.SourceEntityKey.Attributes)
            {
                // Guards the positional pairing, so a longer source key never indexes past the end
                // of the target key.
                if (relationship.TargetEntityKey.Attributes.Length > iAttribute)
                {
                    IAttributeDefinition otherAttr = relationship.TargetEntityKey.Attributes[iAttribute++];

                    // In the left/right form, if no explicit source or target reference was set, it is looked up again on
                    // every attribute, and an ambiguous lookup throws at this point.
                    ISimpleTableReference inner = m_JoinSourceTableReference != null || m_entities != null ? m_JoinSourceTableReference : GetSimpleTableReference(relationship, true, true);
                    ISimpleTableReference outer = m_JoinTargetTableReference != null || m_entities != null ? m_JoinTargetTableReference : GetSimpleTableReference(relationship, false, true);

                    // iAttribute was already incremented above, so it is 1 on the first pair, and
                    // AND is written only before the second and later pairs.
                    if (iAttribute > 1)
                    {
                        strBuilder.Append(" AND ");
                    }
                    // A missing reference falls back to the entity name, as happens in the
                    // entity-chain form unless explicit references were set.
                    strBuilder.AppendFormat("{0}.{1} = {2}.{3}", inner != null ? inner.CorrelationName : relationship.SourceEntity.Name, attr.Name, outer != null ? outer.CorrelationName : relationship.TargetEntity.Name, otherAttr.Name);
                }
            }
            // The extra conditional is joined to the key equalities with AND and receives the same
            // connection, schema and bindings.
            if (m_conditional != null)
            {
                strBuilder.Append(" AND ");
                ((Conditional)m_conditional).GetSql(strBuilder, connection, schema, parameterBindings);
            }
        }

        /// <summary>
        /// In the list form, collects each reference's query entity parameter where present.
        /// Otherwise it gathers parameters from Left, then Right, then the join conditional, the
        /// same order in which GetSql writes them. The entity-chain form has none of these and
        /// returns an empty list.
        /// </summary>
        internal override IList<IParameterOperand> GetParameters()
        {
            List<IParameterOperand> parameters = new List<IParameterOperand>();

            if (m_simpleTblRefs != null)
            {
                foreach (ISimpleTableReference simpleTable in m_simpleTblRefs)
                {
                    if (simpleTable.QueryEntityParameter != null)
                    {
                        parameters.Add(simpleTable.QueryEntityParameter);
                    }
                }
            }
            else
            {
                if (m_left != null)
                {
                    parameters.AddRange(((TableReference)m_left).GetParameters());
                }
                if (m_right != null)
                {
                    parameters.AddRange(((TableReference)m_right).GetParameters());
                }
                if (m_conditional != null)
                {
                    parameters.AddRange(((Conditional)m_conditional).GetParameters());
                }
            }
            return parameters;
        }
        #endregion
    }
}

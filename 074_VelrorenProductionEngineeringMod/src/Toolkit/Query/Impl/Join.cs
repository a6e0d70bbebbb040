/*
 * Holds the two entities of a join and its join type, set once in the constructor and read through
 * properties. It writes no SQL itself and checks none of its arguments, so null entities are
 * accepted.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    public class Join : IJoin
    {
        #region Constructors

        public Join(IEntityDefinition primaryEntity, IEntityDefinition secEntity,
            JoinType type)
        {
            m_primaryEntity = primaryEntity;
            m_secondaryEntity = secEntity;
            m_joinType = type;
        }

        #endregion

        #region Public Properties

        public IEntityDefinition PrimaryEntity
        {
            get
            {
                return m_primaryEntity;
            }
        }

        public IEntityDefinition SecondaryEntity
        {
            get
            {
                return m_secondaryEntity;
            }
        }

        /// <summary>
        /// Returns the JoinType given at construction.
        /// </summary>
        public JoinType Type
        {
            get
            {
                return m_joinType;
            }
        }
        #endregion

        #region Private Fields

        private IEntityDefinition m_primaryEntity;
        private IEntityDefinition m_secondaryEntity;
        private JoinType m_joinType;

        #endregion

    }
}

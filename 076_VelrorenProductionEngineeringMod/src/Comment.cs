/*
 * Exposes a comment domain object whose content, font, colours and characters-per-line values are
 * kept in an implementation object reached through the inherited Implementation property. Each
 * getter reads that object directly, and each setter calls WriteAccess on this instance before it
 * assigns. GetAttributeValue and SetAttributeValue fill string-keyed tables of getter and setter
 * lambdas for these attributes and then hand the same table to the base class. Equality goes
 * through OdtDomainObjectBase.OperatorEqualEqualHelper, and the hash code comes from DurableId.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #pragma warning disable 1591

    [Serializable, Description(@"")]
    [ExcludeFromCodeCoverage]
    public class Comment
                : Equipment
            , IHasSurfaceLocation
            , IComment
    {
        #region Constructors

        /// <summary>
        /// Chains to the two-argument constructor with a null accessor.
        /// </summary>
        internal Comment(IDomainObjectImpl domainObjectImpl)
            : this(null, domainObjectImpl)
        {
        }

        internal Comment(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        #endregion


        #region Private properties

        
        /// <summary>
        /// The cast is unchecked, so if Implementation is not an IImplComment, any property access
        /// throws InvalidCastException.
        /// </summary>
        private IImplComment Impl { get { return (IImplComment)Implementation; } }

        
        #endregion

        #region Public Properties

		/// <summary>
		/// Gets runtime type of the interface tied to this object
		/// </summary>
		public static Type InterfaceType
		{
			get
			{
				// Returns the implementation interface type, not typeof(Comment).
				return typeof(IImplComment);
			}
		}

        /// <summary>
        /// Background color
        /// </summary>
        [Description(@"Background color")]
        public int BackgroundColor
        {
            get
            {
                return Impl.BackgroundColor;
            }
            set
            {
                // WriteAccess comes before the assignment, and all six setters keep this same
                // order.
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.BackgroundColor = value;
            }
        }

        /// <summary>
        /// Characters per line
        /// </summary>
        [Description(@"Characters per line")]
        public int CharactersPerLine
        {
            get
            {
                return Impl.CharactersPerLine;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.CharactersPerLine = value;
            }
        }

        /// <summary>
        /// Comment content
        /// </summary>
        [Description(@"Comment content")]
        public string Content
        {
            get
            {
                return Impl.Content;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.Content = value;
            }
        }

        /// <summary>
        /// Font color
        /// </summary>
        [Description(@"Font color")]
        public int FontColor
        {
            get
            {
                return Impl.FontColor;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.FontColor = value;
            }
        }

        /// <summary>
        /// Font name
        /// </summary>
        [Description(@"Font name")]
        public string FontName
        {
            get
            {
                return Impl.FontName;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.FontName = value;
            }
        }

        /// <summary>
        /// Font size
        /// </summary>
        [Description(@"Font size")]
        public double FontSize
        {
            get
            {
                return Impl.FontSize;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                Impl.FontSize = value;
            }
        }

        public virtual Comment NullObject
        {
            get
            {
                // Builds the null object by passing null to the host's ToFacade, so it goes
                // through FacadeAccessor on every read.
                return FacadeAccessor.Host.Admin.ToFacade<Comment>(null);
            }
        }

        #endregion


        #region Public Methods

        public static bool operator !=(Comment comment1, Comment comment2) { return !(comment1 == comment2); }
        /// <summary>
        /// != is defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator ==(Comment comment1, Comment comment2) { return OdtDomainObjectBase.OperatorEqualEqualHelper(comment1, comment2); }
        
        #endregion

        #region Protected Methods

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws if a key is already present in a Dictionary, so these six names must not
            // be added earlier in the chain.
            dict.Add(@"Content", me => (me as Comment).Content);
            dict.Add(@"FontName", me => (me as Comment).FontName);
            dict.Add(@"FontSize", me => (me as Comment).FontSize);
            dict.Add(@"FontColor", me => (me as Comment).FontColor);
            dict.Add(@"BackgroundColor", me => (me as Comment).BackgroundColor);
            dict.Add(@"CharactersPerLine", me => (me as Comment).CharactersPerLine);
            // DurableId is added only when it is absent, so an entry made earlier is kept and this
            // Add cannot fail on a duplicate.
            if (!dict.ContainsKey(@"DurableId"))
            {
                dict.Add(@"DurableId", me => (me as Comment).DurableId);
            }
            // The base class gets the dictionary after this class's entries are in it.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment overwrites any existing entry instead of throwing. Each cast
            // unboxes, so value must box exactly the property's type. For example, a boxed int 12
            // given for FontSize throws InvalidCastException rather than becoming 12.0.
            dict[@"Content"] = (me, value) => { (me as Comment).Content = (string)value; };
            dict[@"FontName"] = (me, value) => { (me as Comment).FontName = (string)value; };
            dict[@"FontSize"] = (me, value) => { (me as Comment).FontSize = (double)value; };
            dict[@"FontColor"] = (me, value) => { (me as Comment).FontColor = (int)value; };
            dict[@"BackgroundColor"] = (me, value) => { (me as Comment).BackgroundColor = (int)value; };
            dict[@"CharactersPerLine"] = (me, value) => { (me as Comment).CharactersPerLine = (int)value; };
            // The base class gets the dictionary after this class's setters are in it.
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null object that is not a Comment returns false at once. A null argument falls
        /// through to the == helper, which compares this with null.
        /// </summary>
        public override bool Equals(object o)
        {
            var comparand = o as Comment;
            if (o != null && comparand == null)
            {
                return false;
            }

            // Uses the overloaded ==, so object equality and operator equality give the same
            // answer.
            return this == comparand;
        }


        public override int GetHashCode()
        {
            // Two comments with the same DurableId always have the same hash code.
            return DurableId.GetHashCode();
        }

        #endregion

        #region Nested Types

        [ExcludeFromCodeCoverage]
        public class CommentCreateArgs: ICreateArgs
        {
            #region Public Properties

            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }


            #endregion
        }

        #endregion
    }

    #pragma warning restore 1591
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Data contract member order is fixed here; AnnotationId, EntityName and EntityCategory take
    /// orders 0 to 2, the three name references take 3 to 5, and the remaining fields continue from
    /// 6.
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.Annotation)]
    [DataContract]
    public sealed class Annotation : NamedWorkspaceItem
    {
        /// <summary>
        /// Type, priority and status are stored as name references rather than objects, and the
        /// public properties below resolve them through Reference on each read.
        /// </summary>
        [DataMember(Order = 3)]
        internal WorkspaceItemNameReference<AnnotationType> AnnotationTypeReference;
        [DataMember(Order = 4)]
        internal WorkspaceItemNameReference<AnnotationPriority> AnnotationPriorityReference;
        [DataMember(Order = 5)]
        internal WorkspaceItemNameReference<AnnotationStatus> AnnotationStatusReference;

        /// <summary>
        /// Parameterless constructor used when the item is created without values, such as during
        /// deserialization.
        /// </summary>
        internal Annotation()
        {
        }

        /// <summary>
        /// Type, priority, status and Entity are not set here; they must be assigned separately or
        /// the matching properties stay unset.
        /// </summary>
        internal Annotation(WorkspaceItemId id, string name, int annotationId, string entityName, string entityCategory, string comments,
           string entityComments, string briefDescription, string urlName, string url, string recipient,
           string userName, DateTime startDate, DateTime endDate, DateTime createdDate, DateTime modifiedDate)
            : base(id, name)
        {
            AnnotationId = annotationId;
            EntityName = entityName;
            EntityCategory = entityCategory;
            Comments = comments;
            EntityComments = entityComments;
            BriefDescription = briefDescription;
            UrlName = urlName;
            Url = url;
            Recipient = recipient;
            UserName = userName;
            StartDate = startDate;
            EndDate = endDate;
            CreatedDate = createdDate;
            ModifiedDate = modifiedDate;
        }
        /// <summary>
        /// Return Entity based on EntityName and EntityCategory
        /// </summary>
        public Entity Entity { get; internal set; }

        #region Properties

        /// <summary>
        /// This holds Annotation Id
        /// </summary>
        [DataMember(Order = 0)]
        public int AnnotationId { get; internal set; }

        /// <summary>
        /// This holds Name of Entity
        /// </summary>
        [DataMember(Order = 1)]
        public string EntityName { get; internal set; }

        /// <summary>
        /// This holds name of Category 
        /// </summary>
        [DataMember(Order = 2)]
        public string EntityCategory { get; internal set; }

        /// <summary>
        /// This holds Type of Annotation
        /// </summary>
        public AnnotationType AnnotationType { get { return AnnotationTypeReference.Reference; } }

        /// <summary>
        /// This holds Priority of Annotation
        /// </summary>
        public AnnotationPriority AnnotationPriority { get { return AnnotationPriorityReference.Reference; } }

        /// <summary>
        /// This holds Status of Annotation
        /// </summary>
        public AnnotationStatus AnnotationStatus { get { return AnnotationStatusReference.Reference; } }

        /// <summary>
        /// This holds Comments of Annotation
        /// </summary>
        [DataMember(Order = 6)]
        public string Comments { get; internal set; }

        /// <summary>
        /// This gholds Entity Comments of Annotation
        /// </summary>
        [DataMember(Order = 7)]
        public string EntityComments { get; internal set; }

        /// <summary>
        /// This holds Description of Annotation
        /// </summary>
        [DataMember(Order = 8)]
        public string BriefDescription { get; internal set; }

        /// <summary>
        /// This holds URL Name
        /// </summary>
        [DataMember(Order = 9)]
        public string UrlName { get; internal set; }

        /// <summary>
        /// This holds URL
        /// </summary>
        [DataMember(Order = 10)]
        public string Url { get; internal set; }

        /// <summary>
        /// This holds Recepient
        /// </summary>
        [DataMember(Order = 11)]
        public string Recipient { get; internal set; }

        /// <summary>
        /// This holds UserName
        /// </summary>
        [DataMember(Order = 12)]
        public string UserName { get; internal set; }

        /// <summary>
        /// This holds Start Date
        /// </summary>
        [DataMember(Order = 13)]
        public DateTime StartDate { get; internal set; }

        /// <summary>
        /// This holds End Date
        /// </summary>
        [DataMember(Order = 14)]
        public DateTime EndDate { get; internal set; }

        /// <summary>
        /// This holds Created Date
        /// </summary>
        [DataMember(Order = 15)]
        public DateTime CreatedDate { get; internal set; }

        /// <summary>
        /// This holds Modified Date
        /// </summary>
        [DataMember(Order = 16)]
        public DateTime ModifiedDate { get; internal set; }

        #endregion

        /// <summary>
        /// Wraps this single annotation as a one-element sequence for code that expects a
        /// collection.
        /// </summary>
        internal IEnumerable<Annotation> AsEnumerable()
        {
            yield return this;
        }
    }
}

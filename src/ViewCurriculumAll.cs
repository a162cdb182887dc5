/*
 * Defines a read-only view entity whose rows each pair a parent id and name with a child id and
 * name under a RelId key, plus two static helpers. GetCurriculumAllByUser picks whose rows to load
 * from the current principal's permissions and fetches them through the entity manager.
 * GetChildrenFrom then filters an already loaded list down to the rows under one parent, so a
 * caller can fetch once and walk the hierarchy level by level in memory. All property access goes
 * through the static PropertyMetadata objects rather than backing fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Tracking;
using IdeaBlade.Validation;
using IdeaBlade.Core;
using DomainModel;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel
{
    /// <summary>
    /// Represents the “ViewCurriculumAll” table in the database. This queryable "table" returns <see cref="ViewCurriculumAll"/> 
    /// entities for children and parents.
    /// </summary>
	[DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.ViewCurriculumAllSet")]
    [DataSourceKeyName("DataModelSkillConContext")]
    public partial class ViewCurriculumAll : Entity
    {
        /// <summary>
        /// Property metadata.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// One metadata object per column; the property getters and setters below read and
            /// write values only through these objects.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumAll, Nullable<Guid>> ParentId;
            public static readonly DataEntityProperty<ViewCurriculumAll, String> ParentName;
            public static readonly DataEntityProperty<ViewCurriculumAll, Nullable<Guid>> ChildId;
            public static readonly DataEntityProperty<ViewCurriculumAll, String> ChildName;
            public static readonly DataEntityProperty<ViewCurriculumAll, Guid> RelId;
            

            /// <summary>
            /// Registers each property by name; the boolean arguments differ only for RelId, the
            /// one property marked as key and the only one that is not nullable.
            /// </summary>
            static PropertyMetadata()
            {
                ParentId = new DataEntityProperty<ViewCurriculumAll, Nullable<Guid>>("ParentId", true, false, ConcurrencyStrategy.None, false, null, true);
                ParentName = new DataEntityProperty<ViewCurriculumAll, String>("ParentName", true, false, ConcurrencyStrategy.None, false, null, true);
                ChildId = new DataEntityProperty<ViewCurriculumAll, Nullable<Guid>>("ChildId", true, false, ConcurrencyStrategy.None, false, null, true);
                ChildName = new DataEntityProperty<ViewCurriculumAll, String>("ChildName", true, false, ConcurrencyStrategy.None, false, null, true);
                RelId = new DataEntityProperty<ViewCurriculumAll, Guid>("RelId", false, true, ConcurrencyStrategy.None, false, null, true);
            }
        }

        public partial class EntityPropertyNames : Entity.EntityPropertyNames
        {
            /// <summary>
            /// Name constants matching the strings registered in PropertyMetadata, for code that
            /// refers to properties by name.
            /// </summary>
            public const String ParentId = "ParentId";
            public const String ParentName = "ParentName";
            public const String ChildId = "ChildId";
            public const String ChildName = "ChildName";
            public const String RelId = "RelId";
        }

        /// <summary>
        /// Returns a string representation of the specified lambda-style property path expression.
        /// Using lambda-style property path expressions allows compile-time validation of property path destinations.
        /// </summary>
        /// <param name="expr">Lambda-style property path expression.</param>
        /// <returns>String representation of the property path expression.</returns>
        public static String PathFor(System.Linq.Expressions.Expression<Func<ViewCurriculumAll, Object>> expr)
        {
            // Delegates to PropertyPath.For, so a renamed property breaks the caller at compile
            // time instead of yielding a stale string.
            return PropertyPath.For(expr);
        }

        /// <summary>
        /// Gets or sets the 'ParentId' property value.
        /// </summary>
        [DataMember
        (
        )]
        [Display(Name = "ParentId", AutoGenerateField = true)]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public Nullable<Guid> ParentId
        { 
            get
            {
                // Value comes from the entity's metadata-managed storage, so a row without a
                // parent returns null here.
                return PropertyMetadata.ParentId.GetValue(this);
            }
            set
            {
                PropertyMetadata.ParentId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the 'ParentName' property value.
        /// </summary>
        [DataMember
        (
        )]
        [Display(Name = "ParentName", AutoGenerateField = true)]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="ViewCurriculumAll_ParentName")]
        public String ParentName
        { 
            // The verifier attribute allows at most 80 characters and permits null or empty.
            get
            {
                return PropertyMetadata.ParentName.GetValue(this);
            }
            set
            {
                // Setting through the metadata object is what lets the attached verifiers and
                // change tracking see the new value.
                PropertyMetadata.ParentName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the 'ChildId' property value.
        /// </summary>
        [DataMember
        (
        )]
        [Display(Name = "ChildId", AutoGenerateField = true)]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public Nullable<Guid> ChildId
        { 
            get
            {
                return PropertyMetadata.ChildId.GetValue(this);
            }
            set
            {
                PropertyMetadata.ChildId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the 'ChildName' property value.
        /// </summary>
        [DataMember
        (
        )]
        [Display(Name = "ChildName", AutoGenerateField = true)]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="ViewCurriculumAll_ChildName")]
        public String ChildName
        { 
            get
            {
                return PropertyMetadata.ChildName.GetValue(this);
            }
            set
            {
                PropertyMetadata.ChildName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets the 'RelId' property value.  If Auto-generated, this will return 
        /// the value assigned by the server as soon as it has been saved.
        /// </summary>
        [DataMember
        (
        )]
        [Display(Name = "RelId", AutoGenerateField = true)]
        [Key()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewCurriculumAll_RelId")]
        public Guid RelId
        { 
            get
            {
                // Key of the view row; the required-value verifier rejects an unset RelId.
                return PropertyMetadata.RelId.GetValue(this);
            }
            set
            {
                PropertyMetadata.RelId.SetValue(this, value);
            }
        }
    }
}

namespace DomainModel
{
    public partial class ViewCurriculumAll
    {
        /// <summary>
        /// Returns every curriculum row visible to the given user, as a list already loaded in
        /// memory.
        /// </summary>
        public static IList<ViewCurriculumAll> GetCurriculumAllByUser(DomainModelEntityManager em, AppUser user)
        {
            // Throws when the manager is missing or the user is a null entity, before any security
            // lookup runs.
            if (null == em || BaseEntity.IsNullEntity(user))
            {
                throw new ArgumentNullException();
            }

            AppUser visData = null;
            AppHelperEntityManager helper = new AppHelperEntityManager(em);

            DordaDor.Security.UserPrincipal currentLoggedUser = helper.GetUserPrincipal();
            // A principal that ignores permission checks queries with the given user directly;
            // otherwise the query uses the user or group from that user's security principal, so
            // the id passed on may belong to a group.
            if (currentLoggedUser.IgnorePermissionChecks())
            {
                visData = user;
            }
            else
            {
                var userSecPrincipal = user.GetSecurityPrincipal();
                visData = userSecPrincipal.UserOrGroup;
            }

            // The query result is materialized here, so callers can filter it repeatedly without
            // going back to the store.
            var rlList = em.GetCurriculumAllByUser(visData.InternalId).ToList();
            return rlList;
        }

        /// <summary>
        /// Filters an already loaded list; a null list makes the LINQ call throw
        /// ArgumentNullException.
        /// </summary>
        public static IList<ViewCurriculumAll> GetChildrenFrom(ref IList<ViewCurriculumAll> refList, Guid parentGroupId)
        {
            // Nullable Equals with a Guid is false when ParentId has no value, so rows without a
            // parent never match. Example: parents P, P, Q, null with parentGroupId P returns the
            // two P rows in their original order.
            var childrenByParent = refList.Where(rl => rl.ParentId.Equals(parentGroupId)).ToList();
            return childrenByParent;
        }
    }
}

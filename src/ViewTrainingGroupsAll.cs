/*
 * Maps rows of the ViewTrainingGroupsAllSet entity set, each linking a parent group (ParentId,
 * ParentName) to a child group (ChildId, ChildName) and keyed jointly by RelId and IsIntegrated.
 * Each property reads and writes its value through a shared DataEntityProperty in PropertyMetadata
 * rather than a backing field. GetTrainingGroupsAllByUser works out which user or group to query
 * for and returns the matching rows as a list. GetTrainingChildGroupsFrom then filters such a list
 * in memory by parent id, so a caller can query once and pick out the children of each group
 * without further round trips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel.Security;

namespace DomainModel
{
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.ViewTrainingGroupsAllSet")]
    [DataContract(IsReference = true)]
    public class ViewTrainingGroupsAll : Entity
    {
        /// <summary>
        /// Defines a set of compile-time constants that make it easier to build queries
        /// that reference persistent properties of the <see cref="ViewTrainingGroupsAll" /> type.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// Each static descriptor serves every instance; the property accessors below pass this
            /// to it. The four parent/child descriptors use the opposite second and third flags
            /// from RelId and IsIntegrated, which are the two [Key] properties.
            /// </summary>
            public static readonly DataEntityProperty<ViewTrainingGroupsAll, Nullable<Guid>> ParentId = new DataEntityProperty<ViewTrainingGroupsAll, Nullable<Guid>>("ParentId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewTrainingGroupsAll, string> ParentName = new DataEntityProperty<ViewTrainingGroupsAll, string>("ParentName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewTrainingGroupsAll, Nullable<Guid>> ChildId = new DataEntityProperty<ViewTrainingGroupsAll, Nullable<Guid>>("ChildId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewTrainingGroupsAll, string> ChildName = new DataEntityProperty<ViewTrainingGroupsAll, string>("ChildName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewTrainingGroupsAll, Guid> RelId = new DataEntityProperty<ViewTrainingGroupsAll, Guid>("RelId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewTrainingGroupsAll, bool> IsIntegrated = new DataEntityProperty<ViewTrainingGroupsAll, bool>("IsIntegrated", false, true, ConcurrencyStrategy.None, false, null, true);
        }

        /// <summary>
        /// Defines a set of constants containing the names of all persistent properties of the 
        /// <see cref="ViewTrainingGroupsAll" /> type. There is a constant for each of the properties 
        /// on the type and for the <see cref="Entity" /> base type.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames
        {
            /// <summary>
            /// Each constant matches its property name exactly, for code that names properties as
            /// strings.
            /// </summary>
            public const string ParentId = "ParentId";
            public const string ParentName = "ParentName";
            public const string ChildId = "ChildId";
            public const string ChildName = "ChildName";
            public const string RelId = "RelId";
            public const string IsIntegrated = "IsIntegrated";
        }


        /// <summary>
        /// Returns a property path string corresponding to a property graph on this type.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<ViewTrainingGroupsAll, object>> expr)
        {
        	// For example, PathFor(x => x.ChildName) yields the path string of ChildName, so
        	// renaming the property breaks the build rather than a string-based path.
        	return IdeaBlade.Core.PropertyPath.For<ViewTrainingGroupsAll>(expr);
        }
        [DataMember]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [Display(AutoGenerateField = true, Name = @"ParentId")]
        public Nullable<Guid> ParentId
        {
          // Nullable, so a row may carry no parent id; such rows never match a parent filter in
          // GetTrainingChildGroupsFrom.
          get { return PropertyMetadata.ParentId.GetValue(this); }
          set { PropertyMetadata.ParentId.SetValue(this, value); }
        }
        [DataMember]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [Display(AutoGenerateField = true, Name = @"ParentName")]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "ViewTrainingGroupsAll_ParentName")]
        public string ParentName
        {
          get { return PropertyMetadata.ParentName.GetValue(this); }
          set { PropertyMetadata.ParentName.SetValue(this, value); }
        }
        [DataMember]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [Display(AutoGenerateField = true, Name = @"ChildId")]
        public Nullable<Guid> ChildId
        {
          get { return PropertyMetadata.ChildId.GetValue(this); }
          set { PropertyMetadata.ChildId.SetValue(this, value); }
        }
        [DataMember]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [Display(AutoGenerateField = true, Name = @"ChildName")]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "ViewTrainingGroupsAll_ChildName")]
        public string ChildName
        {
          get { return PropertyMetadata.ChildName.GetValue(this); }
          set { PropertyMetadata.ChildName.SetValue(this, value); }
        }
        /// <summary>
        /// RelId and IsIntegrated together form the key, so two rows may share a RelId if their
        /// IsIntegrated values differ.
        /// </summary>
        [DataMember]
        [Key]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [Display(AutoGenerateField = true, Name = @"RelId")]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingGroupsAll_RelId")]
        public Guid RelId
        {
          get { return PropertyMetadata.RelId.GetValue(this); }
          set { PropertyMetadata.RelId.SetValue(this, value); }
        }
        [DataMember]
        [Key]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [Display(AutoGenerateField = true, Name = @"IsIntegrated")]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingGroupsAll_IsIntegrated")]
        public bool IsIntegrated
        {
          get { return PropertyMetadata.IsIntegrated.GetValue(this); }
          set { PropertyMetadata.IsIntegrated.SetValue(this, value); }
        }
        public static IList<ViewTrainingGroupsAll> GetTrainingGroupsAllByUser(DomainModelEntityManager em, AppUser user)
        {
            // IsNullEntity is used instead of a plain null test. Either failed check throws the
            // same ArgumentNullException with no parameter name.
            if (em == null || BaseEntity.IsNullEntity(user))
        	{
        		throw new ArgumentNullException();
        	}

            AppUser auser = null;
            AppHelperEntityManager helper = new AppHelperEntityManager(em);
            UserPrincipal uprinc = helper.GetUserPrincipal();
            // If the current principal skips permission checks, the user passed in is queried as
            // is. Otherwise the query runs for the UserOrGroup held by that user's security
            // principal.
            if (uprinc.IgnorePermissionChecks())
            {
                auser = user;
            }
            else
            {
                AppSecurityPrincipal principal = user.GetSecurityPrincipal();
                // Now that we have our principal, we can get our group from it
                auser = principal.UserOrGroup;
            }

            // ToList runs the query now, so the caller gets loaded rows rather than a deferred
            // query.
            var list = em.GetTrainingGroupsAllByUser(auser.InternalId).ToList();
            return list;
        }

        /// <summary>
        /// The ref is never reassigned, so the caller's list is only read. A null list makes Where
        /// throw ArgumentNullException.
        /// </summary>
        public static IList<ViewTrainingGroupsAll> GetTrainingChildGroupsFrom(ref IList<ViewTrainingGroupsAll> refList, Guid parentGroupId)
        {
            // Guid? Equals(Guid) is true only when ParentId has a value equal to parentGroupId.
            // For example, with rows whose parents are A, A, B and null, asking for A returns the
            // two A rows, and rows with a null parent are always left out.
            var list = refList.Where(rl => rl.ParentId.Equals(parentGroupId)).ToList();
            return list;
        }
    }
}

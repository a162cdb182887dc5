using System;
using System.Linq.Expressions;
using IdeaBlade.Core; // needed for PropertyPath
using IdeaBlade.EntityModel;
using System.ComponentModel;         // needed for PropertyMetadata.cs
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Validation;
using System.Runtime.Serialization;

namespace DomainModel
{
    /// <summary>
    /// Institutions share the Parties entity set with other party types, and PartyType stores the
    /// runtime class name, which tells the rows apart.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.Parties")]
    [DataContract(IsReference = true)]
    public class Institution : Organisation
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public static new string PathFor(Expression<Func<Institution, object>> expr)
        {
            return PropertyPath.For<Institution>(expr);
        }

        /// <summary>
        /// Remarks are optional; a value over 1000 characters fails validation with the
        /// Institution_InstitutionRemarks resource message.
        /// </summary>
        [DataMember(), StringLengthVerifier(MaxValue = 1000, IsRequired=false, ErrorMessageResourceName = "Institution_InstitutionRemarks")]
        [Display(Name = "InstitutionRemarks", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public string InstitutionRemarks
        {
            get
            {
                return PropertyMetadata.InstitutionRemarks.GetValue(this);
            }
            set
            {
                PropertyMetadata.InstitutionRemarks.SetValue(this, value);
            }
        }
        
   
        /// <summary>
        /// PropertyMetadata for
        /// </summary>              
        public new class PropertyMetadata : Organisation.PropertyMetadata
        {
                             
            /// <summary>
            /// Gets the PropertyMetadata instance for the <see cref="Institution.InstitutionRemarks"/> property.
            /// </summary>  
            public static readonly DataEntityProperty<Institution, string> InstitutionRemarks = new DataEntityProperty<Institution, string>( //// string
                "InstitutionRemarks", true, false, ConcurrencyStrategy.None, false, null, true);



            
        }
        
        /// <summary>
        /// Entity MetaData class with static constant metadata property names
        /// for getting required DataEntityProperty metadata.
        /// </summary>
        /// <remarks>
        /// Maintained by developer
        /// </remarks>
        public new class EntityPropertyNames : Organisation.EntityPropertyNames 
        {
            /// <summary>
            /// Convenience constant for the <see cref="Institution.InstitutionRemarks"/> property
            /// </summary>
           public const string InstitutionRemarks = "InstitutionRemarks";
            
            

            
        }

        /// <summary>
        /// Builds an active institution with a fresh InternalId and adds it to the manager; a null
        /// instType or parent leaves that link unset.
        /// </summary>
        public static Institution Create(EntityManager manager, string id, string name, InstitutionType instType, Organisation parent, int childLevel)
        {
            Institution entityInstance = manager.CreateEntity<Institution>();

            entityInstance.InternalId = Guid.NewGuid();

            entityInstance.ID = id;
            entityInstance.Name = name;
            if (instType != null)
            {
                // The type is resolved into this manager so that the reference does not point at
                // an entity owned by another manager.
                entityInstance.BaseOrgType = BaseEntity.ResolveEntity<InstitutionType>(instType, manager);
            }
            // Uses the runtime type, so a subclass records its own class name rather than
            // "Institution".
            entityInstance.PartyType = entityInstance.GetType().Name;
            entityInstance.Status = (int)BaseEntity.EntityStatus.Active;

            if (parent != null)
            {
                // The parent link is created as a SubOrganisation at childLevel, with the parent
                // resolved into this manager first.
                SubOrganisation.Create(manager, BaseEntity.ResolveEntity<Organisation>(parent, manager), entityInstance, childLevel);
            }

            // Added only after every field is set, so the manager never holds a half-built
            // institution.
            entityInstance.EntityAspect.AddToManager();

            return entityInstance;
        }

        /// <summary>
        /// Create a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // For example, an institution named "North College" gives "Institution: North
            // College".
            string result = string.Format("{0}: {1}",
                this.GetType().Name, this.Name);
            return result;
        }

        protected override void Delete()
        {
            base.Delete();
        }
    }
}

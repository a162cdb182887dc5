/*
 * Defines the entity that keeps a template's binary payload in its own row, apart from the
 * definition that describes it. Property values are held through the static descriptors in
 * PropertyMetadata. Create builds a new instance with a fresh key and an empty payload and then
 * attaches it to a manager. TemplateDefinition navigates back to the definitions that reference
 * this row.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel.Resources;
using DomainModelControlledDocuments;
using DordaDor.SkillCon;

namespace DomainModel {
    /// <summary>
    /// Entity class representing the  TemplateContent<para/>
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.TemplateContents"), DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class TemplateContent : Entity {

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateContent"/> class.<para/>
        /// </summary>
        public TemplateContent() { }

        /// <summary>
        /// Builds a property-path string from a lambda such as PathFor(t =&gt; t.Contents), so
        /// callers can name properties without string literals; new hides the base entity's
        /// version.
        /// </summary>
        public new static string PathFor(Expression<Func<TemplateContent, object>> expr) {
            return PropertyPath.For<TemplateContent>(expr);
        }

        #region InternalId

        /// <summary>
        /// Backs the InternalId property.
        /// </summary>
        [Key, Editable(true), DataMember, Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TemplateContent_InternalId")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid InternalId
        {
            // Like every property here, the value is read and written through the static
            // descriptor rather than a field on the class. It is the key and a required value, so
            // Create always assigns a new Guid.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        #endregion

        #region Contents

        /// <summary>
        /// Backs the Contents property.
        /// </summary>
        [Editable(true), DataMember, Display(Name = "Contents", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public byte[] Contents
        {
            // Holds the raw template bytes and may be null; Create sets null, and
            // TemplateDefinition.GetContents turns null into a zero-length array.
            get { return PropertyMetadata.Contents.GetValue(this); }
            set { PropertyMetadata.Contents.SetValue(this, value); }
        }

        #endregion

        #region TemplateDefinition

        /// <summary>
        /// Backs the TemplateDefinition property.
        /// </summary>
        [Display(Name = "TemplateDefinition", AutoGenerateField = false), DataMember]
        [Bindable(false)]
        public RelatedEntityList<TemplateDefinition> TemplateDefinition
        {
            // Read-only list of the definitions joined to this row through
            // FK_TemplateDefinition_TemplateContent, the relation that
            // TemplateDefinition.TemplateContent uses from the other end.
            get { return PropertyMetadata.TemplateDefinition.GetValue(this); }
        }

        #endregion

        /// <summary>
        /// CreateEntity only builds the instance. The key and payload are set first and
        /// AddToManager is called last, so the entity joins the manager as a complete new row.
        /// </summary>
        public static TemplateContent Create(EntityManager manager){
            TemplateContent entity = manager.CreateEntity<TemplateContent>();
            entity.InternalId = Guid.NewGuid();
            entity.Contents = null ;
            entity.EntityAspect.AddToManager();
            return entity;
        }

        #region PropertyMetadata

        /// <summary>
        /// Static descriptors that the properties above read and write through; the name given to
        /// each matches the constant in EntityPropertyNames.
        /// </summary>
        public class PropertyMetadata {
            public static readonly DataEntityProperty<TemplateContent, Guid> InternalId =
                new DataEntityProperty<TemplateContent, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateContent, byte[]> Contents =
                new DataEntityProperty<TemplateContent, byte[]>("Contents", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly NavigationListEntityProperty<TemplateContent, TemplateDefinition> TemplateDefinition =
                new NavigationListEntityProperty<TemplateContent, TemplateDefinition>("TemplateDefinition", true, "FK_TemplateDefinition_TemplateContent", QueryDirection.ToRole1, false, true);
        }

        #endregion PropertyMetadata

        #region EntityPropertyNames

        /// <summary>
        /// String constants for the property names, equal to the descriptor names; new hides the
        /// base entity's nested class of the same name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "The name does not conflict with any reserved names.")]
        public new class EntityPropertyNames : Entity.EntityPropertyNames {
            public const string InternalId = "InternalId";
            public const string Contents = "Contents";
            public const string TemplateDefinition = "TemplateDefinition";
        }

        #endregion EntityPropertyNames
    }
}

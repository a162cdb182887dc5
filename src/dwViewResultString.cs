namespace DomainModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;

    /// <summary>
    /// Entity holding a single string result read from the data warehouse; its only property is
    /// also its key.
    /// </summary>
    [DefaultEntitySetName("SkillConDataWarehouseContext.dwViewResultStrings")]
    [DataContract(IsReference=true)]
    [DataSourceKeyName("SkillConDataWarehouseContext")]
    public class dwViewResultString : Entity {

        /// <summary>
        /// Returns a <see cref="T:IdeaBlade.Core.PropertyPath"/> for a specified property on the <see cref="dwViewResultString"/> type.
        /// </summary>
        public static string PathFor ( Expression<Func<dwViewResultString, Object>> expr) {
            return PropertyPath.For(expr);
        }
        
        #region Property Metadata

        /// <summary>
        /// A class representing detailed metadata for each of the type's properties (or fields).
        /// </summary>
        public new class PropertyMetadata {

            /// <summary>
            /// Metadata about the <see cref="DomainModel.dwViewResultString.Result"/> property.
            /// </summary>
            public static readonly DataEntityProperty<dwViewResultString, System.String> Result = 
                new DataEntityProperty<dwViewResultString, System.String>
                    ("Result",
                    /* CTOR Args*/
                     false, /* allowNull*/
                     true, /* isPartOfKey*/
                    ConcurrencyStrategy.None,  /*concurrency*/
                    false, /*isNavigationProperty*/
                     null, /*relatedNavigationPropertyName */
                     true /*isScalar*/
                    );
        }
        #endregion
        
        #region Entity Property Declarations
        
        
        /// <summary>
        /// Gets or sets the 'Result' property value.
        /// </summary >
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue=1, IsRequired=true, ErrorMessageResourceName="dwViewResultString_Result")]
        [Editable(true), Display(Name="Result", AutoGenerateField=true)]
        [Key()]
        public string Result {
            get { return PropertyMetadata.Result.GetValue(this);}
            set { PropertyMetadata.Result.SetValue(this, value);}
        }
        #endregion
        
        /// <summary>
        /// 'EntityPropertyNames' provides a list of all the non-derived properties and fields for the 
        /// <see cref="DomainModel.dwViewResultString"/> entity type.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames {		
            
            /// <summary>
            /// 'Result' entity property name.
            /// </summary>
            public const string Result = "Result";
        }
    }
}

/*
 * Maps an entity of the SkillConDataWarehouseContext source whose only column, the integer Result,
 * is also its key. The Result getter and setter delegate to the static DataEntityProperty held in
 * PropertyMetadata, and EntityPropertyNames exposes the property name as a constant for
 * string-based lookups.
 */
using System;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace DomainModel {
    [DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
    [DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwViewResultInts")]
    [DataContractAttribute(IsReference=true)]
    public class dwViewResultInt : IdeaBlade.EntityModel.Entity {
        /// <summary>Returns a <see cref="PropertyPath"/> instance for a property defined on this class.</summary>
        public static string PathFor(Expression<Func<dwViewResultInt, object>> expr) {
            return PropertyPath.For<dwViewResultInt>(expr);
        }

        public class PropertyMetadata {
            /// <summary>
            /// The static constructor builds the descriptor once, before any Result access reads
            /// it.
            /// </summary>
            static PropertyMetadata () {
                Result = new DataEntityProperty<dwViewResultInt,int>("Result", false, true, ConcurrencyStrategy.None, false);
            }

            public static readonly DataEntityProperty<dwViewResultInt,int> Result;
        }


        public class EntityPropertyNames : Entity.EntityPropertyNames {
            /// <summary>
            /// Must match the name given to the descriptor in PropertyMetadata.
            /// </summary>
            public const string Result = "Result";
        }
        #region Property Result

        [RequiredValueVerifier(ErrorMessageResourceName = "dwViewResultInt_Result")]
        [Display(AutoGenerateField = true, Name = "Result")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMemberAttribute]
        [Key]
        public int Result {
            get {  return PropertyMetadata.Result.GetValue(this); }
            set { PropertyMetadata.Result.SetValue(this, value); }
        }

        #endregion

    }
}

/*
 * Defines an entity bound to the DataModelSkillConContext data source whose only data is one
 * integer column, Result, which is also its key. Reads and writes of Result go through one static
 * descriptor in the nested PropertyMetadata class. The nested EntityPropertyNames repeats the same
 * name as a constant for code that refers to the property by string.
 */
namespace DomainModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.EntityModel.Validation;
    using IdeaBlade.Validation;
    using DomainModel;
    using DomainModel.Security;

    [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("DataModelSkillConContext")]
    [IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("DataModelSkillConContext.ViewResultInt")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class ViewResultInt : Entity {
        
        /// <summary>
        /// Turns a lambda such as x =&gt; x.Result into the path string for that member, so callers
        /// can name properties without literal strings.
        /// </summary>
        public static string PathFor(Expression<Func<ViewResultInt, object>> expr) {
            return PropertyPath.For<ViewResultInt>(expr);
        }

        #region Properties
        /// <summary>
        /// Result is marked as the key, so each entity is identified by this integer alone.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name="Result", AutoGenerateField=true)]
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="ViewResultInt_Result")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.BindableAttribute(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.EditableAttribute(true)]
        public int Result {
            [System.Diagnostics.DebuggerStepThrough()]
            get {
                // There is no backing field; the value is read through the shared static
                // descriptor.
                return PropertyMetadata.Result.GetValue(this);
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set {
                PropertyMetadata.Result.SetValue(this, value);
            }
        }
        #endregion

        #region Related Entities
        #endregion

        public partial class PropertyMetadata {

            public static readonly DataEntityProperty<ViewResultInt, int> Result;
            static PropertyMetadata() {
                // The name passed here must stay equal to the Result property and to the
                // EntityPropertyNames constant.
                Result = new DataEntityProperty<ViewResultInt, int>("Result", false, true, ConcurrencyStrategy.None, false, null, true);
            }
        }

        public partial class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
            public const string Result = "Result";
        }
    }
}

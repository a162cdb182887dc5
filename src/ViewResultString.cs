/*
 * Defines an entity bound to the DataModelSkillConContext data source whose only data is one
 * string column, Result, which is also its key. Get and set of Result pass through one static
 * descriptor held in the nested PropertyMetadata class. EntityPropertyNames holds the same name as
 * a constant for lookups by string.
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
    
    [IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("DataModelSkillConContext.ViewResultString")]
    [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("DataModelSkillConContext")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class ViewResultString : Entity {

        /// <summary>
        /// Turns a lambda such as x =&gt; x.Result into the path string for that member.
        /// </summary>
        public static string PathFor(Expression<Func<ViewResultString, object>> expr) {
            return PropertyPath.For<ViewResultString>(expr);
        }

        #region Properties
        /// <summary>
        /// The verifier marks the value as required and caps its length at 1, so "A" passes while
        /// "AB" or a missing value fails validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=1, IsRequired=true, ErrorMessageResourceName="ViewResultString_Result")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.BindableAttribute(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.EditableAttribute(true)]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name="Result", AutoGenerateField=true)]
        public string Result {
            [System.Diagnostics.DebuggerStepThrough()]
            get {
                // The class keeps no field for Result; reads and writes both go through the static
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

            public static readonly DataEntityProperty<ViewResultString, string> Result;
            static PropertyMetadata() {
                // Created once, when PropertyMetadata is first used. Its name string must stay
                // equal to the property name and to the constant below.
                Result = new DataEntityProperty<ViewResultString, string>("Result", false, true, ConcurrencyStrategy.None, false, null, true);
            }
        }

        public partial class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
            public const string Result = "Result";
        }
    }
}

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System;

namespace DomainModel {
	[DataSourceKeyName("DataModelSkillConContext"), 
	DataContract(IsReference = true), 
	DefaultEntitySetName("DataModelSkillConContext.GeneratedNotificationEMail")]
	public class GeneratedNotificationEMail: Entity {

		/// <summary>
		/// Used to build a PropertyPath in a type-safe manner.
		/// </summary>
		/// <example>mgr.Find&lt;GeneratedNotificationEMail&gt;(someKey).EntityAspect.ExpandProperties(GeneratedNotificationEMail.PathFor(x => x.RelatedProperty))</example>
		/// <param name="expr">Supply lambda in the form: x => x.RelatedProperty. where RelatedProperty is one of the related properties of GeneratedNotificationEMail.</param>
		/// <returns>Returns string representing the PropertyPath.</returns>

		public static string PathFor(Expression<Func<GeneratedNotificationEMail, Object>> expr) {
			return PropertyPath.For(expr);
		}

		/// <summary>
		/// Provides PropertyMetadata for each property of GeneratedNotificationEMail. Usefull when you need information about the type such as RelationName, DataType, IsNullable, IsUnmapped etc.
		/// </summary>
		public class PropertyMetadata {
			/// <summary>
			/// InternalId is the key and not nullable, which matches the KeyAttribute and
			/// RequiredValueVerifier on the property.
			/// </summary>
			public static readonly DataEntityProperty<GeneratedNotificationEMail, Guid> InternalId =
				new DataEntityProperty<GeneratedNotificationEMail, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Content is nullable, so an e-mail may be saved with no body bytes.
			/// </summary>
			public static readonly DataEntityProperty<GeneratedNotificationEMail, byte[]> Content =
				new DataEntityProperty<GeneratedNotificationEMail, byte[]>("Content", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// A list navigation over the GeneratedNotificationEMail_NotificationRunLogEntry
			/// relation, so one generated e-mail can be linked to several run log entries.
			/// </summary>
			public static readonly NavigationListEntityProperty<GeneratedNotificationEMail, NotificationRunLogEntry> GenerateForLog =
				new NavigationListEntityProperty<GeneratedNotificationEMail, NotificationRunLogEntry>("GenerateForLog", true, "GeneratedNotificationEMail_NotificationRunLogEntry", QueryDirection.ToRole2, false, true);
		}

		/// <summary>
		/// Provides Friendly names for each property on GeneratedNotificationEMail.
		/// </summary>
		public new class EntityPropertyNames: Entity.EntityPropertyNames  {
			public const string InternalId = "InternalId";
			public const string Content = "Content";
			public const string GenerateForLog = "GenerateForLog";
		}

		#region public properties
		/// <summary>
		/// Gets and sets the InternalId property value.
		/// </summary>
		[KeyAttribute, DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "InternalId", AutoGenerateField = true), RequiredValueVerifier(ErrorMessageResourceName = "GeneratedNotificationEMail_InternalId")]
		public System.Guid InternalId {
			get {
				return PropertyMetadata.InternalId.GetValue(this);
			} 
			set {
				PropertyMetadata.InternalId.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the Content property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "Content", AutoGenerateField = true)]
		public byte[] Content {
			get {
				return PropertyMetadata.Content.GetValue(this);
			} 
			set {
				PropertyMetadata.Content.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the GenerateForLog property value.
		/// </summary>
		[DataMember, Bindable(false), Display(Name = "GenerateForLog", AutoGenerateField = false)]
		public RelatedEntityList<DomainModel.NotificationRunLogEntry> GenerateForLog {
			// Read-only: entries are linked by changing the related list or the log entries, not
			// by replacing the list.
			get {
				return PropertyMetadata.GenerateForLog.GetValue(this);
			} 
		}
		#endregion
		#region public methods
		/// <summary>
		/// Static method to create a new GeneratedNotificationEMail. 
		/// </summary>
		/// <param name="manager">The EntityManager that this entity will be added to.</param>
		public static GeneratedNotificationEMail Create(EntityManager manager, byte[] content) {
			// The key is a Guid created on the client before AddToManager, so the entity has a
			// unique key the moment it is attached and no server round trip is needed for it. A
			// null content is stored as given.
			var entity = manager.CreateEntity<GeneratedNotificationEMail>();
			entity.InternalId = Guid.NewGuid();
			entity.Content = content;
			entity.EntityAspect.AddToManager();
			return entity;
		}

		#endregion
	}

}

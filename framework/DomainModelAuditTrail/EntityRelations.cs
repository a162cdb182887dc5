using IdeaBlade.EntityModel;

namespace DomainModelAuditTrail
{
    /// <summary>
    /// The relations of the audit-trail model, registered by DomainModelAuditTrailEntityManager's static constructor.
    /// </summary>
    public class EntityRelations : IEntityRelations
    {
        /// <summary>
        /// Every detail belongs to exactly one action; an action lists its details as ActionDetail.
        /// </summary>
        public static EntityRelation FK_auActionDetail_auAction =
            new EntityRelation(typeof(auActionDetail), typeof(auAction), new DataEntityProperty[] {auActionDetail.PropertyMetadata.ActionId}, new DataEntityProperty[] {auAction.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_auActionDetail_auAction", true);
    }
}

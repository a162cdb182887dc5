/*
 * Declares an empty class in the fetchers namespace; it has no fields, properties or methods, so
 * it adds no behaviour.
 */
using IdeaBlade.EntityModel;

using DordaDor.Core;
using DordaDor.ReportEngine;
using DordaDor.SkillCon;

using DordaDor.ConfigurationSettings;

using DomainModel;

using DomainModelAuditTrail;
using DomainModelAuditTrail.Controllers;

using DomainModelControlledDocuments;
using DomainModelControlledDocuments.Controllers;

namespace DomainModel.Fetchers
{
    #region class EmployeeTrainingHistory

    public class EmployeeTrainingHistory
    {
    }
    #endregion
}

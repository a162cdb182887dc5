/*
 * Handles one employee-training relation, identified by EntityId. It stages a required-training
 * warehouse record and, when the employee has a matching due training, a due-training record.
 * DoExecute builds the required data with RequiredTrainingHelper and converts it to
 * dwRequiredTraining. It then hands that single row to EmployeeDueTrainingFetcher and converts the
 * matching result to dwDueTraining. Each record is linked to its process-completed entry and
 * stamped with the user and message type name, and staged changes are committed through an
 * AppHelperEntityManager wrapper in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DomainModel;
using DomainModel.EntityHelpers;
using DomainModel.Fetchers;

using DordaDor.Core.Logger;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class SampleMessage1 : BaseEntityMessageExecutable
    {
        public SampleMessage1(
               string userName
               , DateTime timeStamp
               , Guid entityId
               , string entityType
               , string entityDescription
               , Guid appUserId
               )
               : base(userName, timeStamp, entityId, entityType, entityDescription, appUserId)
        {
        }

        /// <summary>
        /// Runtime class name, so a derived class reports its own name.
        /// </summary>
        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            // Appends EntityId and EntityType to the base text, separated by commas.
            return String.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
        }

        /// <summary>
        /// Each step needs the one before it: a missing relation, helper data, converted record or
        /// process entry ends execution at that step.
        /// </summary>
        protected override void DoExecute()
        {
            String retMsg = String.Empty;

            EmployeeTrainingsData empTrainingData, empTrainings;
            IList<EmployeeTrainingsData> trainingData = new List<EmployeeTrainingsData>();
            IList<EmployeeTrainingsData> trainings = new List<EmployeeTrainingsData>();
            RequiredTrainingHelper rth = new RequiredTrainingHelper();
            EmployeeDueTrainingFetcher edtFetcher;

            DomainModelEntityManager em = this.DomainEntityManager;

            // Wraps the same manager for the final commit; setting it to null prevents that
            // commit.
            DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager helperEM = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
            
            try
            {
                
                Guid entId = this.EntityId;
                // Looks up the relation by InternalId; if none is found, execution ends with
                // nothing staged.
                RelEmployeeTraining ent = em.GetQuery<RelEmployeeTraining>().Where(e => entId.Equals(e.InternalId)).FirstOrDefault();

                if (ent == null)
                {
                    retMsg = String.Format("Cannot get entity by Guid [{0}]. ErrorSource[{1}]", entId, this.TypeName);
                    return;
                }

                empTrainingData = rth.GetDataFrom(ent);
                if (empTrainingData == null)
                {
                    retMsg = String.Format("Cannot get required employee training data.. ErrorSource[{0}]", this.TypeName);
                    return;
                }

                trainingData.Add(empTrainingData);
                dwRequiredTraining drt;
                empTrainingData.ConvertTo(em, out drt);
                if (drt == null)
                {
                    retMsg = String.Format("Data cannot be converted to dwRequiredTraining. ErrorSource[{0}]", this.TypeName);
                    return;
                }

                // Requires a configured process entry for the required-trainings type; without it,
                // execution stops before drt is stamped or attached.
                dwProcessCompleted pcreq = dwProcessCompleted.GetInstanceForProcessType(em, dwProcessCompleted.ProcessTypeRequiredTrainingsGuid_NRtDW);
                if (pcreq == null)
                {
                    retMsg = String.Format("dwProcessCompleted.ProcessTypeRequiredTrainingsGuid_NRtDW has not been setup . ErrorSource[{0}]", this.TypeName);
                    return;
                }
                drt.ProcessCompleted = pcreq;
                drt.ActionBy = this.Username;
                drt.ActionName = this.TypeName;
                if (drt.EntityAspect.EntityState != IdeaBlade.EntityModel.EntityState.Added)
                    drt.EntityAspect.AddToManager();

                // The fetcher works on the relation's employee, with Requireds set to the one-row
                // list built above.
                edtFetcher = new EmployeeDueTrainingFetcher(ent.Employee);
                edtFetcher.Requireds = trainingData;
                trainings = edtFetcher.Fetch();
                // Matches on the Training's InternalId. When the employee has no due entry for it,
                // execution stops after the required-training record is staged, and that record is
                // still committed.
                empTrainings = trainings.FirstOrDefault(d => d.Training.InternalId.Equals(ent.Training.InternalId));
                if (empTrainings == null) // neue Einträge werden hier nicht gebraucht!
                {
                    return;
                }

                dwDueTraining difdt;
                empTrainings.ConvertTo(em, out difdt);
                if (difdt == null)
                {
                    retMsg = String.Format("Data cannot be converted to dwDueTraining. ErrorSource[{0}]", this.TypeName);
                    return;
                }

                // Early returns still pass through finally, so anything staged before them is
                // committed: a missing due-training process entry still commits the
                // dwRequiredTraining record.
                dwProcessCompleted pcdt = dwProcessCompleted.GetInstanceForProcessType(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid_NRtDW);
                if (pcdt == null)
                {
                    retMsg = String.Format("dwProcessCompleted.ProcessTypeDueTrainingsGuid_NRtDW has not been setup . ErrorSource[{0}]", this.TypeName);
                    return;
                }
                difdt.ProcessCompleted = pcdt;
                difdt.ActionBy = this.Username;
                difdt.ActionName = this.TypeName;
                if (difdt.EntityAspect.EntityState != IdeaBlade.EntityModel.EntityState.Added)
                    difdt.EntityAspect.AddToManager();
            }
            catch (Exception e)
            {
                // Exceptions are logged and rethrown, so the message fails and the finally block
                // commits nothing.
                InternalLogger.Instance().Log(e.Message, LogSeverity.Error);
                // The detailed block is built only when there is an inner exception; otherwise
                // only the stack trace is logged after the message.
                string errInfo = e.StackTrace;
                if (e.InnerException != null)
                {
                    errInfo += "Message\r\n" + e.Message.ToString() + "\r\n\r\n";
                    errInfo += "Source\r\n" + e.Source + "\r\n\r\n";
                    errInfo += "Target site\r\n" + e.TargetSite.ToString() + "\r\n\r\n";
                    errInfo += "Stack trace\r\n" + e.StackTrace + "\r\n\r\n";
                    errInfo += "ToString()\r\n\r\n" + e.ToString();
                }
                if (!String.IsNullOrEmpty(errInfo))
                {
                    InternalLogger.Instance().Log(errInfo, LogSeverity.Error);
                    retMsg = String.IsNullOrEmpty(retMsg) ? errInfo : String.Format("{0} \r\n {1}", retMsg, errInfo);
                }
                helperEM = null;
                throw;
            }
            finally
            {
                // Commits whatever was staged, unless an exception was rethrown above.
                if (helperEM != null) this.CommitAndCleanup(helperEM);
                // The remaining lines release references and empty the local lists; nothing is
                // returned to the caller.
                helperEM = null;
                empTrainingData = null;
                empTrainings = null;
                rth = null;
                edtFetcher = null;
                if (trainingData != null) { trainingData.Clear(); trainingData = null; }
                if (trainings != null) { trainings.Clear(); trainings = null; }
            }
        }
    }
}

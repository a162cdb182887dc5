/*
 * Recomputes which version of a curriculum is current and stores it on the curriculum when it
 * differs. DoExecute loads the active curriculum through GetEntity; when none is found, it hands
 * itself as IRetryable to a SimpleRetryer, whose Attempt reruns GetEntity. It then compares the
 * stored CurrentVersion with the result of GetCurrentVersion, writes any new version along with
 * the modifier and time, and appends description text. In Synchronous mode errors are rethrown. In
 * other modes they are recorded as error info, and the helper is committed in the finally block.
 */
using System;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using System.Linq;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdateCurriculumCurrent : BaseEntityMessageExecutable, IRetryable
    {
        #region Fields

        /// <summary>
        /// Marked NonSerialized, so a deserialized message holds null here until GetEntity reloads
        /// the curriculum from DomainEntityManager.
        /// </summary>
        [NonSerialized()]
        private CurriculumVersion m_CalculatedVersion;

        [NonSerialized()]
        private Curriculum m_Curriculum;
        #endregion

        #region Properties

        /// <summary>
        /// Holds the version computed during DoExecute; it stays null before execution and when the
        /// curriculum is never found.
        /// </summary>
        public CurriculumVersion CalculatedVersion
        {
            get { return m_CalculatedVersion; }

        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a message with given parameters.
        /// </summary>
        /// <param name="UserName">User Name</param>
        /// <param name="TimeStamp">Time Stamp</param>
        /// <param name="Subject">Subject</param>
        /// <param name="EntityType"></param>
        /// <param name="EntityDescription"></param>
        /// <param name="ExecutionStrategy"></param>
        public UpdateCurriculumCurrent(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, BaseEntityMessageExecutable.MessageExecutionStrategy executionStrategy, Guid appUserId) :
            base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {
        }

        #endregion

        #region Overrides

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return String.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
        }

        /// <summary>
        /// Results and errors are recorded on the message rather than returned; in Synchronous mode
        /// errors reach the caller as exceptions.
        /// </summary>
        protected override void DoExecute()
        {
            // Create an entity manager and transaction
            DomainModelEntityManager entMgr = this.DomainEntityManager;
            // Wraps the same entity manager so the finally block can commit the changes made to
            // m_Curriculum.
            AppHelperEntityManager ehm = new AppHelperEntityManager(entMgr);
            try
            {
                // A false result means no active curriculum with EntityId was found, for example
                // because it has not been saved yet.
                if (!this.GetEntity())
                {
                    // Entity has not been saved to the DB yet so retry to get it again and then re-run
                    SimpleRetryer sr = new SimpleRetryer(this, 5, 2000, 2000);
                    // A failed retry or a still-null curriculum ends the run, so the code below
                    // can dereference m_Curriculum safely.
                    if (!sr.Perform() || BaseEntity.IsNullEntity(m_Curriculum))
                    {
                        // When the retryer reports no message, the run ends silently, even in
                        // Synchronous mode.
                        if (!string.IsNullOrEmpty(sr.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(sr.RetryerErrorMessage);
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new DordaDor.SkillCon.MessageException(sr.RetryerErrorMessage);
                            }
                        }
                        return;
                    }
                }

                // Calc the Current Version
                m_CalculatedVersion = m_Curriculum.GetCurrentVersion();
                // CurrentVersion updated? If not then no need to save
                if (BaseEntity.IsNullEntity(m_Curriculum.CurrentVersion) && BaseEntity.IsNullEntity(m_CalculatedVersion))
                {
                    return;
                }
                // Versions are compared by InternalId, not by reference; current V1 with
                // calculated V1 returns without touching LastModifiedOn.
                if (!BaseEntity.IsNullEntity(m_Curriculum.CurrentVersion) && !BaseEntity.IsNullEntity(m_CalculatedVersion) &&
                    m_Curriculum.CurrentVersion.InternalId.Equals(m_CalculatedVersion.InternalId))
                {
                    return;
                }

                // Reached when exactly one side is null or the ids differ: current V1 with
                // calculated V2 sets V2, and current V1 with calculated null clears
                // CurrentVersion.
                m_Curriculum.CurrentVersion = m_CalculatedVersion;
                // By updating it we effectively change the Curriculum
                m_Curriculum.LastModifiedBy = this.Username;
                m_Curriculum.LastModifiedOn = this.Timestamp;

                string calVrsnText = string.Empty;
                // A failing ToString is swallowed so the description is still written, with empty
                // version text.
                if (!(m_CalculatedVersion == null))
                {
                    try
                    {
                        calVrsnText = m_CalculatedVersion.ToString();
                    }
                    catch
                    {
                        calVrsnText = "";
                    }
                }
                base.AppendFormattedDescription("Curriculum {0} calculated Current Version {1}", !string.IsNullOrEmpty(m_Curriculum.Name) ? m_Curriculum.Name : "", calVrsnText);
            }
            catch (EntityManagerSaveException eExc)
            {
                // All three catches behave alike: Synchronous rethrows with the original stack,
                // while other strategies turn the exception into error info and fall through to
                // finally.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(eExc);
                    if (!string.IsNullOrEmpty(errorInfo))
                    {
                        this.AppendErrorInfo(errorInfo);
                    }
                }
            }
            catch (EntityServerException ese)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(ese);
                    if (!string.IsNullOrEmpty(errorInfo))
                    {
                        this.AppendErrorInfo(errorInfo);
                    }
                }
            }
            catch (Exception e)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(e);
                    if (!string.IsNullOrEmpty(errorInfo))
                    {
                        this.AppendErrorInfo(errorInfo);
                    }
                }
            }
            finally
            {
                // Only non-Synchronous runs commit here, and they commit even after an exception
                // was recorded above.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    base.CommitAndCleanup(ehm);
                }

                ehm = null;
            }
        }

        #region IRetryable Members

        /// <summary>
        /// Retryer callback: returns true once the curriculum is found, which leaves it in
        /// m_Curriculum.
        /// </summary>
        public bool Attempt()
        {
            return this.GetEntity();
        }

        public void Recover()
        {
            this.RecoverGetEntity();
        }

        #endregion
        #endregion

        #region Support Functions

        /// <summary>
        /// Also serves as the retryer's Attempt, so each successful lookup appends the
        /// "Updating..." line. Only curricula with Status Active are found.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager entMgr = this.DomainEntityManager;

            // The first active row with a matching InternalId wins; a curriculum with any other
            // Status counts as not found.
            this.m_Curriculum = entMgr.GetQuery<Curriculum>().FirstOrDefault(e => entId.Equals(e.InternalId) && e.Status == (int)BaseEntity.EntityStatus.Active);
            if (BaseEntity.IsNullEntity(m_Curriculum))
            {
                return false;
            }
            // Falls back to the InternalId when the curriculum has no name.
            AppendFormattedDescription("Updating Current Version for Curriculum {0}...", string.IsNullOrEmpty(m_Curriculum.Name) ? m_Curriculum.InternalId.ToString() : m_Curriculum.Name);

            return true;
        }

        private void RecoverGetEntity()
        {
            string errorInfo = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
            this.AppendErrorInfo(errorInfo);
        }
        #endregion
    }
}

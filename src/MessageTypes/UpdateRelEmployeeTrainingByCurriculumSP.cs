/*
 * Runs a stored procedure that updates employee training records for one curriculum-related
 * entity, identified by id and an entity type enum. The constructor always passes the Queued
 * strategy to the base class. DoExecute builds a database key from the first data source name plus
 * an optional environment suffix, looks up the connection string, and runs the procedure with four
 * parameters. Errors are rethrown only under the Synchronous strategy and are otherwise appended
 * as error info. CommitAndCleanup runs in the finally block on every path.
 */
using System;
using System.Linq;
using System.Text;
using DordaDor.Core;
using DordaDor.Core.Database;
using DordaDor.Core.DomainEntity;
using DordaDor.Core.DomainMessage;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using System.Data.SqlClient;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdateRelEmployeeTrainingByCurriculumSP : BaseEntityMessageExecutable
    {
        /// <summary>
        /// Holds the enum as passed to the constructor, because the base class receives only its
        /// name as a string while the procedure needs the integer value.
        /// </summary>
        private EntityTypes m_EntityType = EntityTypes.NotDefined;

        // always run UpdateRelEmployeeTrainingByCurriculumSP in Queued mode
        public UpdateRelEmployeeTrainingByCurriculumSP(string userName, Guid entityId, EntityTypes entityType, string entityDescription, Guid appUserId)
            : base(userName, DateTime.Now, entityId, entityType.ToString(), entityDescription, MessageExecutionStrategy.Queued, appUserId)
        {
            m_EntityType = entityType;
        }

        #region Common

        public override string GetTypeName()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            // Appends the entity id and the entity type name to the base text, separated by
            // commas.
            return String.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        #endregion // Common

        #region Execution

        protected override void DoExecute()
        {
            var eventDescription = String.Empty;
            var em = this.DomainEntityManager;
            // Wrapper around the domain entity manager that the finally block hands to
            // CommitAndCleanup.
            var bem = new AppHelperEntityManager(em);
            try
            {
                var environmentString = em == null ? string.Empty : em.DataSourceExtension;
                // Uses only the first key name the resolver reports; a null or empty result stops
                // execution before any connection lookup.
                var dataSource = em.DataSourceResolver.DataSourceKeyNames.FirstOrDefault();
                if (String.IsNullOrEmpty(dataSource))
                {
                    throw new ArgumentNullException("DataSource Name is empty!");
                }
                // Example: data source "Main" with extension "Test" gives "Main_Test"; with an
                // empty extension the key is just "Main".
                var edmKey = String.IsNullOrEmpty(environmentString)
                                            ? dataSource
                                            : String.Concat(dataSource, "_", environmentString);

                var storedProcedureToBeExecuted = "UpdateRelEmployeeTrainingByCurriculum";

                var connections = new AppHelperConnections();
                // The key built above selects the connection string; an empty result is treated as
                // a failure.
                var connectionString = connections.GetDatabaseConnectionString(edmKey);

                if (String.IsNullOrEmpty(connectionString))
                {
                    throw new ArgumentNullException(String.Format("Database connection string for EdmKey {0} is empty", edmKey));
                }

                var commandTimeout = 300;
                var cmd = new SqlCommandSync(connectionString, storedProcedureToBeExecuted, commandTimeout);

                var spParam1 = new SqlParameter("@AppUserId", AppUserId);
                var spParam2 = new SqlParameter("@EntityId", EntityId);
                // The enum goes to the procedure as its integer value, so RelEmployeeCurriculum is
                // sent as 3.
                var spParam3 = new SqlParameter("@EntityType", (Int32)m_EntityType);
                // Also passes this message's own id, so the procedure receives it alongside the
                // entity being updated.
                var spParam4 = new SqlParameter("@dwMessageId", MessageId);

                cmd.SqlParameters.Add(spParam1);
                cmd.SqlParameters.Add(spParam2);
                cmd.SqlParameters.Add(spParam3);
                cmd.SqlParameters.Add(spParam4);

                cmd.Execute();

                base.AppendFormattedDescription("{0}", "UpdateRelEmployeeTrainingByCurriculum SP execution completed");
            }
            catch (SqlException ex)
            {
                // Under Synchronous execution the caller gets the original exception; otherwise
                // the error is recorded and control moves on to the finally block.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                var sourceText = ".Net SqlClient Data Provider";
                // An error numbered -2 whose source is the SqlClient provider (compared
                // case-insensitively) is recorded by its message alone; any other SQL error lists
                // every entry of Errors.
                if (ex.Number == -2 && ex.Source.ToLower().Equals(sourceText.ToLower()))
                {
                    this.AppendErrorInfo(ex.Message);
                }
                else
                {
                    var strBuilder = new StringBuilder();
                    // Each error gets a block of index, message, line number, source and
                    // procedure, with each item on its own line.
                    for (var errNum = 0; errNum < ex.Errors.Count; errNum++)
                    {
                        strBuilder.Append("Index #" + errNum + "\n" +
                                          "Message: " + ex.Errors[errNum].Message + "\n" +
                                          "LineNumber: " + ex.Errors[errNum].LineNumber + "\n" +
                                          "Source: " + ex.Errors[errNum].Source + "\n" +
                                          "Procedure: " + ex.Errors[errNum].Procedure + "\n");
                    }
                    this.AppendErrorInfo(strBuilder.ToString());
                }
            }
            catch (EntityServerException ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                // Walks the InnerException chain so every nested level adds its own error
                // description, skipping levels that produce an empty one.
                var currEx =(Exception)ex;
                while (currEx != null)
                {
                    eventDescription = Utils.ConstructErrorInfo(currEx);
                    if (!String.IsNullOrEmpty(eventDescription))
                    {
                        this.AppendErrorInfo(eventDescription);
                    }
                    currEx = currEx.InnerException;
                }
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                eventDescription = Utils.ConstructErrorInfo(ex);
                if (!String.IsNullOrEmpty(eventDescription))
                {
                    this.AppendErrorInfo(eventDescription);
                }
            }
            finally
            {
                // Runs after success, after recorded errors and also before a synchronous rethrow
                // propagates.
                this.CommitAndCleanup(bem);

                bem = null;
            }
        }

        #endregion // Execution


        /// <summary>
        /// Sent to the procedure as integers; NotDefined (-1) is only the field's initial value.
        /// </summary>
        public enum EntityTypes
        {
            Curriculum = 0,
            CurriculumVersion = 1,
            RelCurriculumVersionTraining = 2,
            RelEmployeeCurriculum = 3,
            NotDefined = -1
        }
   }
}

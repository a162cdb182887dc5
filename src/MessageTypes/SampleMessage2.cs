/*
 * Serializable message that, when executed, deletes the dwRequiredTraining and dwDueTraining rows
 * matching one training and one employee. The two IDs come from the public constructor or, when
 * either is empty, from the RelEmployeeTraining entity whose InternalId equals the message's
 * EntityId. Deletes are marked on the domain entity manager and committed in the finally block
 * through CommitAndCleanup. When an exception occurs it is logged and rethrown, and the helper is
 * nulled first so the commit is skipped.
 */
using System;
using System.Diagnostics;

using IdeaBlade.EntityModel;

using DordaDor.Core.Logger;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using System.Linq;
using System.Collections.Generic;

namespace DomainModel.MessageTypes
{
	/// <summary>
	/// This message will remove required and due training records of an employee for a training.
	/// </summary>
	[Serializable]
	public class SampleMessage2 : BaseEntityMessageExecutable
	{
		/// <summary>
		/// Guid.Empty means the value was not supplied; DoExecute then derives both IDs from the
		/// link entity.
		/// </summary>
		private Guid m_TrainingId = Guid.Empty;
		private Guid m_EmployeeId = Guid.Empty;

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="timeStamp"></param>
		/// <param name="entityId"></param>
		/// <param name="entityType"></param>
		/// <param name="entityDescription"></param>
		/// <param name="trainingId"></param>
		/// <param name="employeeId"></param>
		/// <param name="appUserId"></param>
		public SampleMessage2(string userName, DateTime timeStamp, Guid entityId, String entityType, String entityDescription, Guid trainingId, Guid employeeId, Guid appUserId)
			: this(userName, timeStamp, entityId, entityType, entityDescription, appUserId)
		{
			// Set after the chained constructor so the supplied pair overrides the empty defaults.
			m_TrainingId = trainingId;
			m_EmployeeId = employeeId;
		}

		/// <summary>
		/// Leaves both IDs empty, so DoExecute has to resolve them from the entity named by
		/// entityId.
		/// </summary>
		protected SampleMessage2(string userName, DateTime timeStamp, Guid entityId, String entityType, String entityDescription, Guid appUserId)
			: base(userName, timeStamp, entityId, entityType, entityDescription, appUserId)
		{
		}
		#endregion
		/// <summary>
		/// <inheritdoc/>.
		/// </summary>
		/// <returns></returns>
		public override string GetTypeName()
		{
			return this.GetType().Name;
		}
		/// <summary>
		/// <inheritdoc/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return String.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
		}
		/// <summary>
		/// <inheritdoc/>.
		/// </summary>
		protected override void DoExecute()
		{
			string strErrInfo = String.Empty;
			AppHelperEntityManager appHelperEM = new AppHelperEntityManager(this.DomainEntityManager);

			try
			{
				Guid guidEnt = this.EntityId;
				// If either ID is missing, both are overwritten from the link entity, so a
				// half-supplied pair is discarded.
				if (m_TrainingId == Guid.Empty || m_EmployeeId == Guid.Empty)
				{
					// DataSourceOnly sends the query to the data source and does not answer from
					// the entity manager's cache.
					RelEmployeeTraining relEmployeeTraining = this.DomainEntityManager.GetQuery<RelEmployeeTraining>()
										  .With(QueryStrategy.DataSourceOnly)
										  .Where(e => guidEnt.Equals(e.InternalId)).FirstOrDefault();

					if (relEmployeeTraining == null)
					{
						strErrInfo = String.Format("Cannot get entity by Guid [{0}]. ErrorSource[{1}]", guidEnt, this.TypeName);

						// Returning here still runs the finally block, which commits with nothing
						// marked for deletion.
						return;
					}

					m_TrainingId = relEmployeeTraining.Training.InternalId;
					m_EmployeeId = relEmployeeTraining.Employee.InternalId;
				}

				// Only rows matching both IDs are selected; ToList materialises them before any is
				// deleted, so the deletes do not disturb the enumeration.
				IList<dwRequiredTraining> requiredList = (from dw in DomainEntityManager.GetQuery<dwRequiredTraining>()
									  where (m_TrainingId.Equals(dw.TrainingId.Value) && m_EmployeeId.Equals(dw.EmployeeId.Value))
									  select dw).ToList();

				foreach (dwRequiredTraining req in requiredList)
				{
					// Delete only marks the entity as deleted in the manager; the row goes away
					// when the changes are committed.
					req.EntityAspect.Delete();
					Console.WriteLine("dwRequiredTraining deleted where TrainingId {0}, EmployeeId {1}", m_TrainingId, m_EmployeeId);
				}

				IList<dwDueTraining> dueList = (from dw in DomainEntityManager.GetQuery<dwDueTraining>()
												where (m_TrainingId.Equals(dw.TrainingId.Value) && m_EmployeeId.Equals(dw.EmployeeId.Value))
												select dw).ToList();

				foreach (dwDueTraining due in dueList)
				{
					due.EntityAspect.Delete();
					Console.WriteLine("dwDueTraining deleted where TrainingId {0}, EmployeeId {1}", m_TrainingId, m_EmployeeId);
				}

			}
			catch (Exception ex)
			{
				InternalLogger.Instance().Log(ex.Message, LogSeverity.Error);
				string strErrInfo2 = ex.StackTrace;

				// With an inner exception present, the outer exception's message, source, target
				// site, stack trace and full text are appended after the plain stack trace.
				if (ex.InnerException != null)
				{
					strErrInfo2 = strErrInfo2 + "Message\r\n" + ex.Message.ToString() + "\r\n\r\n";
					strErrInfo2 = strErrInfo2 + "Source\r\n" + ex.Source + "\r\n\r\n";
					strErrInfo2 = strErrInfo2 + "Target site\r\n" + ex.TargetSite.ToString() + "\r\n\r\n";
					strErrInfo2 = strErrInfo2 + "Stack trace\r\n" + ex.StackTrace + "\r\n\r\n";
					strErrInfo2 = strErrInfo2 + "ToString()\r\n\r\n" + ex.ToString();
				}

				if (string.IsNullOrEmpty(strErrInfo2) == false)
				{
					InternalLogger.Instance().Log(strErrInfo2, LogSeverity.Error);

					strErrInfo = string.IsNullOrEmpty(strErrInfo) ? strErrInfo2 : String.Format("{0} \r\n {1}", strErrInfo, strErrInfo2);
				}
				// Nulling the helper makes the finally block skip CommitAndCleanup, so deletes
				// marked before the failure are not saved.
				appHelperEM = null;
				throw;
			}
			finally
			{
				// Commits the marked deletes, unless an exception was rethrown above.
				if (appHelperEM != null) CommitAndCleanup(appHelperEM);
				appHelperEM = null;
			}
		}
	}
} 

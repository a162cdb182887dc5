/*
 * Computes, per employee, the training versions that are still due. A required-trainings
 * prefetcher is scoped by the organisation filter or by the employee filter, and a fetcher is
 * optionally limited to the training filter. A frequency fetcher then works from a dictionary of
 * latest successful trainings. The result keeps entries with a computed next due date, drops those
 * that match a successful employee and training-version pair, and appends newly found successes.
 * Filters are instance state, so they carry over between calls on the same object. An obsolete
 * path instead trims due versions by appointment statuses, and a method sends a plain-text
 * notification mail.
 */
using System;
using System.Collections.Generic; 
using System.Diagnostics;
using System.ServiceModel;
using System.Linq;

using DomainModel.Fetchers;
using DomainModel.Logger;
using DomainModel.Resources;
using DordaDor.Core;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using Aspose.Email;


namespace DomainModel
{
   /// <summary>
   /// Handles all due trainings
   /// </summary>
   public class DueTrainings
   {
      // Fields -- Constructor pass in
      private DomainModelEntityManager m_EntityManager;
      // Field Initialized
      private ProgressSender m_ProgressSender = new ProgressSender();
      /// <summary>
      /// Latest successful training dates, loaded by every constructor unless the caller supplies a
      /// dictionary. FetchData turns it into guid pairs and passes it to the frequency fetcher.
      /// </summary>
      private IDictionary<string, DateTime> m_SuccessDict = new Dictionary<string, DateTime>();

      #region To Specify Employee(s) and/or Training(s) whose related TVs are interested
      /// <summary>
      /// Only the three-argument FetchAll sets this, and nothing resets it. A later FetchAll on the
      /// same instance still scopes by these organisations.
      /// </summary>
      private IList<Organisation> m_FilterOrgs = new List<Organisation>();
      private IList<Employee> m_FilterEmployees = new List<Employee>();
      private IList<Training> m_FilterTrainings = new List<Training>();
      public IList<Employee> FilterEmployees
      {
         get { return m_FilterEmployees; }
         set { m_FilterEmployees = value; }
      }
      public IList<Training> FilterTrainings
      {
         get { return m_FilterTrainings; }
         set { m_FilterTrainings = value; }
      }
      #endregion

      /// <summary>
      /// The useTBD argument is ignored, and this constructor behaves like the one-argument one.
      /// </summary>
      [Obsolete("WI 2263 - DW does not know UseTBD. Option to UseTBD should be handled by caller, e.g. UI or Report")]
      public DueTrainings(DomainModelEntityManager dem, bool useTBD)
      {
         m_EntityManager = dem;
         m_SuccessDict = dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(dem);
      }
      public DueTrainings(DomainModelEntityManager dem)
      {
         m_EntityManager = dem;
         m_SuccessDict = dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(dem);
      }
      /// <summary>
      /// Lets a caller share a progress sender and a preloaded success dictionary. A null
      /// dictionary falls back to loading it from the database.
      /// </summary>
      public DueTrainings(DomainModelEntityManager dem, ProgressSender sender, IDictionary<string, DateTime> successDict)
      {
         m_EntityManager = dem;
         m_ProgressSender = sender;
         if (null != successDict)
         {
            m_SuccessDict = successDict;
         }
         else
         {
            m_SuccessDict = dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(dem);
         }
      }
      /// <summary>
      /// Data Processor for the statistics purpose that returns all employees who are linked to an organisation accessible to the calling person
      /// And the corresponding due &amp; required trainings data regardless their statuses.
      /// </summary>
      /// <returns>A list of dues trainings covered by their streaming required trainings.</returns>
      public IList<EmployeeTrainingsData> FetchAll()
      {
         IList<EmployeeTrainingsData> requiredTrainings;
         // The required-trainings output is discarded, and only the due list is returned.
         return this.DoFetchAll(out requiredTrainings);
      }

      /// <summary>
      /// Data Processor for the statistics purpose that returns all employees who are linked to an organisation accessible to the calling person
      /// And the corresponding due &amp; required trainings data regardless their statuses.
      /// </summary>
      /// <param name="requiredTrainings">A list of required trainings covered by RELR.</param>
      /// <returns>A list of dues trainings covered by their streaming required trainings</returns>
      public IList<EmployeeTrainingsData> FetchAll(out IList<EmployeeTrainingsData> requiredTrainings)
      {
         return this.DoFetchAll(out requiredTrainings);
      }
      /// <summary>
      /// Data Processor for the statistics purpose that returns also the span information
      /// </summary>
      /// <param name="filterOrgs"></param>
      /// <param name="filterTrainings"></param>
      /// <param name="requiredTrainings">Out - A list of required trainings covered by RELR/span</param>
      /// <returns>A list of dues trainings covered by their streaming required trainings, spanned</returns>
      public IList<EmployeeTrainingsData> FetchAll(IList<Organisation> filterOrgs, IList<Training> filterTrainings, out IList<EmployeeTrainingsData> requiredTrainings)
      {
         // The filters are stored on the instance rather than passed on, so FetchData reads them
         // from fields.
         this.m_FilterOrgs = filterOrgs;
         // A null training filter becomes an empty list, so the FirstOrDefault check in FetchData
         // finds no filter and uses the unscoped fetcher.
         this.m_FilterTrainings = filterTrainings ?? new List<Training>();
         IList<EmployeeTrainingsData> data;
         this.FetchData(out data, out requiredTrainings);
         return data;
      }

      [Obsolete()]
      public IList<DueTrainingsStruct> GetAll()
      {
         #region Data to be output
         IList<DueTrainingsStruct> dues;
         IDictionary<Guid, IDictionary<Guid, DueTrainingsWithDates>> allRequired = null;
         IDictionary<Guid, IDictionary<Guid, Boolean>> appointmentTrainingStatuses = null;
         IDictionary<Guid, IDictionary<TrainingVersion, Boolean>> appointmentTrainingStatusesEx = null;
         #endregion
         try
         {
            // Fetches the due versions and the appointment statuses, then removes versions already
            // done in appointments.
            this.FetchDataEx(out dues, out allRequired, out appointmentTrainingStatusesEx);
            this.ProcessDataEx(ref dues, ref allRequired, ref appointmentTrainingStatusesEx);
         }
         finally
         {
            if (null != appointmentTrainingStatuses
               && 0 != appointmentTrainingStatuses.Count)
            {
               foreach (IDictionary<Guid, Boolean> item in appointmentTrainingStatuses.Values)
               {
                  item.Clear();
               }
               appointmentTrainingStatuses.Clear();
            }
         }

         return dues;
      }

      /// <summary>
      /// Wrapper around the process to get due trainings such that UI or reports can call in.
      /// </summary>
      /// <returns>The list of Employees with their respective due trainings</returns>
      private IList<EmployeeTrainingsData> DoFetchAll(out IList<EmployeeTrainingsData> allRequiredTrainings)
      {
         IList<EmployeeTrainingsData> dataList;
         this.FetchData(out dataList, out allRequiredTrainings);
         return dataList;
      }


      private void FetchData(out IList<EmployeeTrainingsData> dataList, out IList<EmployeeTrainingsData> allRequiredTrainings)
      {
         AllEmployeesRequiredTrainingsPreFetcher allEmployeesRequiredTrainingsPreFetcher;

         // A non-empty organisation filter builds a prefetcher scoped by organisations and
         // trainings. Otherwise the unscoped prefetcher is limited to FilterEmployees.
         if (null != m_FilterOrgs.FirstOrDefault())
         {
            allEmployeesRequiredTrainingsPreFetcher =
               new AllEmployeesRequiredTrainingsPreFetcher(m_EntityManager, m_FilterOrgs, m_FilterTrainings,
                  m_ProgressSender);
         }
         else
         {
            allEmployeesRequiredTrainingsPreFetcher = new AllEmployeesRequiredTrainingsPreFetcher(m_EntityManager, m_ProgressSender);

            allEmployeesRequiredTrainingsPreFetcher.Employees = this.FilterEmployees; // for Parametarised Report [CL]
         }

         AllEmployeesRequiredTrainingFetcher allEmployeesRequiredTrainingFetcher;

         // An empty training filter selects the fetcher with no training restriction.
         if (null != m_FilterTrainings.FirstOrDefault())
         {
            allEmployeesRequiredTrainingFetcher = new AllEmployeesRequiredTrainingFetcher(allEmployeesRequiredTrainingsPreFetcher, m_FilterTrainings, m_ProgressSender);
         }
         else
         {
            allEmployeesRequiredTrainingFetcher = new AllEmployeesRequiredTrainingFetcher(allEmployeesRequiredTrainingsPreFetcher, m_ProgressSender);
         }

         allRequiredTrainings = new List<EmployeeTrainingsData>();
         allEmployeesRequiredTrainingFetcher.Fetch(out dataList, out allRequiredTrainings);
         // ToList makes a new list holding the same element objects. This copy, taken before the
         // frequency fetch, feeds both allRequiredTrainings and the due filter below.
         IList<EmployeeTrainingsData> requiredTrainings = dataList.ToList();
         // If the extra required list is empty, or starts with null, the result is the copy alone.
         // Otherwise the extra entries follow the copy's entries.
         allRequiredTrainings = null == allRequiredTrainings.FirstOrDefault()
            ? requiredTrainings
            : requiredTrainings.Concat(allRequiredTrainings).ToList();

         // m_SuccessDict is passed by ref, so the conversion may replace it before the frequency
         // fetcher below receives it.
         IList<dwRegisterLatestSuccessfulTraining.GuidPair> successfulTrainings
            = dwRegisterLatestSuccessfulTraining.ConvertToGuidPairList(ref this.m_SuccessDict);

         AllEmployeesRequiredTrainingsFrequencyFetcher allEmployeesRequiredTrainingsFrequencyFetcher
            = new AllEmployeesRequiredTrainingsFrequencyFetcher(allEmployeesRequiredTrainingsPreFetcher, m_SuccessDict, m_ProgressSender);

         IList<EmployeeTrainingsData> newSuccessfuls;
         // The frequency fetcher returns the successes it found in newSuccessfuls, which are
         // appended to the result at the end.
         allEmployeesRequiredTrainingsFrequencyFetcher.Fetch(ref dataList, out newSuccessfuls);

         this.m_ProgressSender.Send(Progress.FilteringOutSuccessfulAttendancesFromComputedRequiredTrainings);
         // Reads from the copy taken before the frequency fetch. An entry is kept only when its
         // NextDue date differs from Defines.EmptyDate, so entries with no computed due date drop
         // out.
         dataList = requiredTrainings
            .Where(data => data.NextDue.Date != Defines.EmptyDate.Date)
            .ToList<EmployeeTrainingsData>();

         try
         {
            // Due entries and successful pairs are projected into the same gl shape so Except can
            // compare them. Successful pairs carry zero for both counts.
            List<gl<Guid, Guid, int, int>> dueTrainingsSelection = dataList
               .Select(dl => new gl<Guid, Guid, int, int>(dl.EmployeeId, dl.TrainingVersionId, dl.RequiredTrainingCount, dl.SuccessfulTrainingCountToDate))
               .ToList();

            List<gl<Guid, Guid, int, int>> successfulTrainingsSelection = successfulTrainings
               .Select(sl => new gl<Guid, Guid, int, int>(sl.Id1, sl.Id2, 0, 0))
               .ToList();

            // Except uses gl's equality and also returns distinct elements, so duplicate due
            // tuples collapse here.
            List<gl<Guid, Guid, int, int>> missingTrainingsSelection = dueTrainingsSelection.Except(successfulTrainingsSelection).ToList();

            // GroupJoin doesn't work: Unable to create a constant value of type 'System.Object'. Only primitive types or enumeration types are supported in this context.
            IEnumerable<EmployeeTrainingsData> missingTrainings =
               dataList.Join(
                  missingTrainingsSelection,
                  dl => new gm<Guid, Guid>(dl.EmployeeId, dl.TrainingVersionId),
                  ul => new gm<Guid, Guid>(ul.EmployeeId, ul.TrainingVersionId),
                  (dl, ul) => dl);

            // The join maps the remaining tuples back to their dataList entries by employee and
            // training-version id. For example, with due entries for versions TV1 and TV2 of one
            // employee, and a success tuple that gl treats as equal to TV1's, only TV2's entry
            // remains.
            dataList = missingTrainings.ToList();
            // New successes are appended only when the frequency fetcher found any.
            if (null != newSuccessfuls.FirstOrDefault())
            {
               dataList = dataList.Concat(newSuccessfuls).ToList();
            }
         }
         finally
         {
            // Runs even if the filtering throws. Concat(...).ToList() built a new list, so
            // clearing the source lists does not empty dataList.
            if (null != successfulTrainings)
            {
               successfulTrainings.Clear();
            }
            if (null != newSuccessfuls && null != newSuccessfuls.FirstOrDefault())
            {
               newSuccessfuls.Clear();
            }
         }
      }

      [Obsolete()]
      private void FetchDataEx(out IList<DueTrainingsStruct> dues
         , out IDictionary<Guid, IDictionary<Guid, DueTrainingsWithDates>> duesEx
         , out IDictionary<Guid, IDictionary<TrainingVersion, Boolean>> appointmentTrainingStatusesEx)
      {
         #region Local Declaration
         AllEmployeesRequiredTrainingsPreFetcher allEmployeesRequiredTrainingsPreFetcher;
         AllEmployeesRequiredTrainingFetcher allEmployeesRequiredTrainingFetcher;

         AllEmployeesAppointmentTrainingsPreFetcher allEmployeesAppointmentTrainingsMAKEONLYPreFetcher;
         AllEmployeesAppointmentTrainingsFetcher allEmployeesAppointmentTrainingsFetcher;
         
         // Each stage is timed and printed to the console. Reset stops and zeroes the stopwatch,
         // so each printed time covers one stage only.
         Stopwatch stopwatch = new Stopwatch();
         #endregion

         #region 1. Fetch Required Trainings & Prepare Dues
         allEmployeesRequiredTrainingsPreFetcher = new AllEmployeesRequiredTrainingsPreFetcher(m_EntityManager, m_ProgressSender.ProgressReceiver);
         allEmployeesRequiredTrainingFetcher = new AllEmployeesRequiredTrainingFetcher(allEmployeesRequiredTrainingsPreFetcher);

         stopwatch.Start();
         allEmployeesRequiredTrainingFetcher.Fetch(out dues, out duesEx);
         Console.WriteLine(ErrorMessages.STR_FetchedRequiredIn + " " + stopwatch.Elapsed.ToString());
         stopwatch.Reset();
         #endregion
             
         #region 2. Fetch Appointments' Trainings to trim the breaks from the Dues
         allEmployeesAppointmentTrainingsMAKEONLYPreFetcher = new AllEmployeesAppointmentTrainingsPreFetcher(m_EntityManager);
         allEmployeesAppointmentTrainingsFetcher = new AllEmployeesAppointmentTrainingsFetcher(allEmployeesAppointmentTrainingsMAKEONLYPreFetcher);

         stopwatch.Start();
         allEmployeesAppointmentTrainingsFetcher.Fetch(out appointmentTrainingStatusesEx);
         Console.WriteLine(ErrorMessages.STR_FetchedAppointmentTVsIn + " " + stopwatch.Elapsed.ToString());
         stopwatch.Reset();
         #endregion

         stopwatch.Stop();
      }

      [Obsolete()]
      private void ProcessDataEx(ref IList<DueTrainingsStruct> dues
         , ref IDictionary<Guid, IDictionary<Guid, DueTrainingsWithDates>> duesEx
         , ref IDictionary<Guid, IDictionary<TrainingVersion, Boolean>> appointmentTrainingStatusesEx)
      {            
         foreach(DueTrainingsStruct due in dues)
         {
            Guid employeeId = due.m_Employee.InternalId;
            IDictionary<TrainingVersion, bool> appointmentTrainingStatuses;

            // does Due data exist?
            if (appointmentTrainingStatusesEx.TryGetValue(employeeId, out appointmentTrainingStatuses))
            {
               var dueVersions = due.m_DueVersions;
               int dueVersionsNo = dueVersions.Count;
               // Walks backwards so that removing a version does not shift the entries not yet
               // visited.
               for (int i = dueVersionsNo; i > 0; i--)
               {
                  TrainingVersion trainignVersion = dueVersions[i - 1];
                  
                  if (appointmentTrainingStatuses.ContainsKey(trainignVersion))
                  {
                     Boolean isDone = appointmentTrainingStatuses[trainignVersion];
                     if (isDone)
                     {
                        // A version done in an appointment leaves both the due list and the
                        // appointment map, so it is not merged back below.
                        dueVersions.Remove(trainignVersion);
                        appointmentTrainingStatuses.Remove(trainignVersion);
                     }
                  }
               }

               // Any appointment versions left are merged into the due list without duplicates:
               // those not done, and done ones that were not due. For example, due [A, B] and
               // appointments {A: done, C: not done} give due [B, C].
               if (0 != appointmentTrainingStatuses.Count())
               {
                  var @new = appointmentTrainingStatuses.Keys.ToList();
                  var old = dueVersions;
                  var result = old.Concat(@new);
                  result = result.Distinct().ToList();
                  // result was already materialised by ToList, so clearing the list it was built
                  // from does not empty it.
                  due.m_DueVersions.Clear();
                  due.m_DueVersions = result.ToList();

                  appointmentTrainingStatuses.Clear();
               }

               // Removing the employee's entry means a later due row for the same employee finds
               // no appointment data.
               appointmentTrainingStatusesEx.Remove(employeeId);
            }
         }
      }
      
      /// <summary>
      /// Sends the text as a plain-text mail through System.Net.Mail, with a fixed sender,
      /// recipient and SMTP host and a subject taken from resources. Send errors are not caught, so
      /// they reach the caller.
      /// </summary>
      public void SendEmailNotification(String dueMsg)
      {
         String from = "alerts@mail.example";
         String to = "recipient@mail.example";
         String subject = ErrorMessages.STR_SkillConNotificationServiceDueTrainings;
         String body = dueMsg;

         //using System.Net.Mail library
         System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage(from, to);
         msg.Subject = subject;
         msg.Body = body;
         msg.IsBodyHtml = false;

         // Smtp Client
         System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient("smtp.mail.example");
         client.Send(msg);
      }

      [Obsolete()]
      public class DueTrainingsStructEx
      {
	      // person athr
	      public Employee m_Employee;
	      // version must be latest.
         public IList<DueTrainingsWithDates> m_RequiredVersions;
	      public IList<DueTrainingsWithDates> m_DueVersions;
	      // override athr here:
	      public Person m_Person;
	      public Organisation m_Organisation;
	      public Person m_Supervisor;
	      /// <summary>
	      /// These counts and the percent are not filled anywhere in this class.
	      /// </summary>
	      public int m_TrainingSuccessCount;
	      public int m_TrainingTotalCount;
	      public double m_TrainingSuccessPercent;
      }

      [Obsolete()]   
      public class DueTrainingsStruct
      {
	      // person athr
	      public Employee m_Employee;
	      // version must be latest.
	      public IList<TrainingVersion> m_DueVersions;
      }

	   /// <summary>
	   /// Holds, for one training version, its last success date, next due date, to-be-done date
	   /// and manual next attendance date.
	   /// </summary>
	   [Obsolete()]
      public class DueTrainingsWithDates
      {
	      // version must be latest.
	      public TrainingVersion m_TrainingVersion;
	      public DateTime m_LastSuccessfulAttended;
	      public DateTime m_NextDue;
         public DateTime m_TobeDoneDate;
         public DateTime m_ManualNextAttendance;
      }
   }
}

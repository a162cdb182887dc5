/*
 * Builds employee required-training rows from entities that a pre-fetcher has already loaded. The
 * constructors store the pre-fetcher, an optional list of trainings to filter by, and a progress
 * sender. The main three-argument Fetch calls PreFetch and requires an
 * AllEmployeesRequiredTrainingsPreFetcher. It then walks the active employee-training relations
 * and skips expired, appraisable or disabled entries. Relations whose required attendance count is
 * met go to a separate list. The rest become EmployeeTrainingsData rows, filled from cached
 * employment, curriculum and date data. GetTrainingVersion is the virtual hook that picks the
 * version a row uses, and the two obsolete Fetch overloads group each employee's versions in use
 * into DueTrainingsStruct values instead.
 */
using DomainModel.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;
using DomainModel.EntityHelpers;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// EmployeeTrainingsData list fetcher
    /// </summary>
    public class AllEmployeesRequiredTrainingFetcher
    {
        /// <summary>
        /// Typed as the base pre-fetcher so that any pre-fetcher can be stored. Every Fetch checks
        /// for AllEmployeesRequiredTrainingsPreFetcher at run time, and only after PreFetch has
        /// already run.
        /// </summary>
        private BasePreFetcher m_PreFetcher;
        /// <summary>
        /// Starts empty so that constructors without a filter leave the first-element check in
        /// Fetch false, and no filtering happens.
        /// </summary>
        private IList<Training> m_FilterTrainings = new List<Training>();
        /// <summary>
        /// Default sender with no receiver, kept by the constructors that are given neither a
        /// sender nor a receiver.
        /// </summary>
        private DomainModel.Logger.ProgressSender m_ProgressSender = new DomainModel.Logger.ProgressSender();

        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        /// <param name="filterTrainings">The filter trainings.</param>
        /// <param name="receiver">The receiver.</param>
        public AllEmployeesRequiredTrainingFetcher( AllEmployeesRequiredTrainingsPreFetcher preFetcher, IList<Training> filterTrainings, IProgressReceiver receiver ) : this( preFetcher, receiver )
        {
            // The chained constructor has already stored the pre-fetcher and wrapped the receiver
            // in a new sender, so only the filter is added here.
            m_FilterTrainings = filterTrainings;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        /// <param name="filterTrainings">The filter trainings.</param>
        /// <param name="sender">The sender.</param>
        public AllEmployeesRequiredTrainingFetcher( AllEmployeesRequiredTrainingsPreFetcher preFetcher, IList<Training> filterTrainings, Logger.ProgressSender sender ) : this( preFetcher )
        {
            // The chained base-type constructor sets only the pre-fetcher, so the supplied sender
            // replaces the default one here.
            m_FilterTrainings = filterTrainings;
            m_ProgressSender = sender;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        /// <param name="filterTrainings">The filter trainings.</param>
        public AllEmployeesRequiredTrainingFetcher( AllEmployeesRequiredTrainingsPreFetcher preFetcher, IList<Training> filterTrainings ) : this( preFetcher )
        {
            // Chains to the constructor that sets only the pre-fetcher, so the default sender with
            // no receiver stays in place.
            m_FilterTrainings = filterTrainings;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        /// <param name="receiver">The receiver.</param>
        public AllEmployeesRequiredTrainingFetcher( AllEmployeesRequiredTrainingsPreFetcher preFetcher, IProgressReceiver receiver )
        {
            // The pre-fetcher is stored under its base type, and the concrete type is checked
            // again when Fetch runs.
            m_PreFetcher = preFetcher;
            // Replaces the field's default sender with one that forwards progress messages to the
            // given receiver.
            m_ProgressSender = new DomainModel.Logger.ProgressSender( receiver );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        /// <param name="sender">The sender.</param>
        public AllEmployeesRequiredTrainingFetcher( AllEmployeesRequiredTrainingsPreFetcher preFetcher, Logger.ProgressSender sender )
        {
            m_PreFetcher = preFetcher;
            m_ProgressSender = sender;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        public AllEmployeesRequiredTrainingFetcher( BasePreFetcher preFetcher )
        {
            m_PreFetcher = preFetcher;
        }

        /// <summary>
        /// Fetches a list of <see cref="EmployeeTrainingsData"/> structs, calculating the required training data before returning the complete list
        /// for the employees listed on the PreFetcher.
        /// </summary>
        /// <remarks>
        /// If the PreFetcher provided is not of type <see cref="AllEmployeesRequiredTrainingsPreFetcher"/> an InvalidOperationException is thrown.
        /// </remarks>
        /// <param name="resultList">The result list.</param>
        public void Fetch( out IList<EmployeeTrainingsData> resultList ) 
        {
            // Processed rows come first and met-count rows are appended after them; disabled
            // trainings are excluded because false is passed below.
            IList<EmployeeTrainingsData> processedEmployeeTrainingsData;
            IList<EmployeeTrainingsData> toBeProcessedExcluded;

            // Retrieve all processed data, including only not disabled trainings
            this.Fetch( out processedEmployeeTrainingsData, false, out toBeProcessedExcluded );

            // Retrieve complete list 
            resultList = toBeProcessedExcluded.FirstOrDefault() == null ? processedEmployeeTrainingsData : processedEmployeeTrainingsData.Concat( toBeProcessedExcluded ).ToList();
        }

        /// <summary>
        /// Fetches a list of <see cref="EmployeeTrainingsData"/> structs, calculating the required training data for employees excluding disabled trainings before returning the resultList
        /// for the employees listed on the PreFetcher. The trainings whose required attendance count is met are added to excludedByRequiredCount to allow proper filtering afterwards.
        /// </summary>
        /// <remarks>
        /// If the PreFetcher provided is not of type <see cref="AllEmployeesRequiredTrainingsPreFetcher"/> an InvalidOperationException is thrown.
        /// </remarks>
        /// <param name="resultList">The result list.</param>
        /// <param name="excludedByRequiredCount">The excluded by required count.</param>
        public void Fetch( out IList<EmployeeTrainingsData> resultList, out IList<EmployeeTrainingsData> excludedByRequiredCount ) 
        {
            // Gives the same result as calling the three-argument overload with false, so
            // trainings disabled for an employee are skipped, not flagged.
            bool includeEmployeeDisabledTrainings = false;

            // Retrieve only the wished list
            this.Fetch( out resultList, includeEmployeeDisabledTrainings, out excludedByRequiredCount );
        }

        /// <summary>
        /// Fetches a list of <see cref="EmployeeTrainingsData"/> structs, calculating the required training data before returning the resultList
        /// for the employees listed on the PreFetcher. The trainings whose required attendance count is met are added to the excludedByRequiredCount to allow proper 
        /// filtering afterwards.
        /// </summary>
        /// <remarks>
        /// If the PreFetcher provided is not of type <see cref="AllEmployeesRequiredTrainingsPreFetcher"/> an InvalidOperationException is thrown.
        /// </remarks>
        /// <param name="resultList">The result list.</param>
        /// <param name="includeEmployeeDisabledTrainings">if set to true disabled trainings are processed, else excluded.</param>
        /// <param name="excludedByRequiredCount">The excluded by required count.</param>
        public void Fetch( out IList<EmployeeTrainingsData> resultList, bool includeEmployeeDisabledTrainings, out IList<EmployeeTrainingsData> excludedByRequiredCount )
        {
            // Both outputs are assigned first, so the early return for no employees still hands
            // back two empty lists.
            excludedByRequiredCount = new List<EmployeeTrainingsData>();
            resultList = new List<EmployeeTrainingsData>();

            // Collects the rows built in the loop; the result list is read from it at the end.
            var helper = new DomainModel.EntityHelpers.RequiredTrainingLookupHelper();

            // PreFetch runs before the type check, so a pre-fetcher of the wrong type still loads
            // its data before the exception is thrown.
            m_PreFetcher.PreFetch();

            if ( !( m_PreFetcher is AllEmployeesRequiredTrainingsPreFetcher ) )
            {
                throw new InvalidOperationException( ErrorMessages.PE_WrongFetcherUsed );
            }

            var fetcher = m_PreFetcher as AllEmployeesRequiredTrainingsPreFetcher;
            IList<Employee> allEmployees = fetcher.Employees;

            // With no employees, the method returns empty lists without sending any progress
            // message.
            if ( allEmployees.FirstOrDefault() == null )
            {
                return;
            }

            string progress = string.Format( Progress.RetrievingRequiredTrainings );
            m_ProgressSender.Send( progress );

            // Retrieve all required training relations for all employees
            IList<RelEmployeeTraining> reqEmpTrainingList = allEmployees.SelectMany( e => e.Trainings ).Where( ret => ( ret.Status == (int)BaseEntity.EntityStatus.Active ) ).ToList();

            // Filtering only happens when at least one filter training was supplied.
            if ( m_FilterTrainings.FirstOrDefault() != null )
            {
                progress = string.Format( Progress.FilteringRequiredTrainingsBySelectedTrainings );
                m_ProgressSender.Send( progress );
                // Trainings are matched by reference, not by InternalId, so only the same Training
                // instance matches. The output is grouped in filter order: with filter [A, B] and
                // relations B, A, A, the result is A, A, B. A training listed twice in the filter
                // yields its relations twice.
                reqEmpTrainingList = m_FilterTrainings.SelectMany( t => reqEmpTrainingList.Where( r => (object)r.Training == (object)t ) ).ToList();
            }

            // Both lists come from the pre-fetcher's data. Each one is scanned linearly for every
            // relation, matching the employee InternalId first and then the training InternalId.
            IList<RelNotRequiredTraining> disabledRequiredTrainings = fetcher.PreFetchedRelNotRequiredTrainings;
            IList<RelEmployeeTrainingRequiredCount> requiredTrainingsCounts = fetcher.PreFetchedRelEmployeeTrainingRequiredCounts;

            string progresStringFormat = Progress.Processing0Of1EmployeesRequiredTrainings;
            progress = string.Empty;

            // Counted after filtering, and the count includes relations that the loop later skips.
            long allEmployeesRequiredTrainingListCount = reqEmpTrainingList.Count;
            // Starts at 1 and is sent as the first format argument before being incremented. With
            // 3 relations, the messages carry 1, 2 and 3 against a total of 3.
            long current = 1;

            var requiredTrainingHelper = new RequiredTrainingHelper();

            // One current date for the whole run, read through the pre-fetcher's entity manager.
            // It is used for the expiry test, the employment window and the NextDue default.
            var now = SysConfig.GetCurrentDate( m_PreFetcher.EntityManager );
            foreach ( RelEmployeeTraining relEmplTr in reqEmpTrainingList )
            {
                // Progress is sent before any skip test, so every relation reports progress even
                // if it produces no row.
                progress = string.Format( progresStringFormat, current.ToString(), allEmployeesRequiredTrainingListCount.ToString() );
                m_ProgressSender.Send( progress );
                current++;

                var employee = relEmplTr.Employee;
                var trg = relEmplTr.Training;

                // Skipped only when the expiry date is strictly earlier than now; a training that
                // expires exactly at now is still processed.
                if ( (trg.ExpiryDate != null) && (trg.ExpiryDate.Value < now) )
                {
                    continue;
                }

                // Only an appraisable value of true skips the relation; null and false both go on.
                if ( trg.Appraisable != null )
                {
                    if ( trg.Appraisable.Value )
                    {
                        continue;
                    }
                }

                if ( trg == null )
                {
                    continue;
                }

                // Relations disabled for this employee are dropped here only when the caller asked
                // to exclude them.
                if ( ( !includeEmployeeDisabledTrainings ) && ( disabledRequiredTrainings.FirstOrDefault() != null ) )
                {
                    if ( disabledRequiredTrainings.FirstOrDefault( r =>
                                                                      {
                                                                          var employeeNotLongerRequiring = r.Employee.InternalId;

                                                                          if ( !employeeNotLongerRequiring.Equals( employee.InternalId ) )
                                                                          {
                                                                              return false;
                                                                          }

                                                                          return r.Training.InternalId.Equals( trg.InternalId );
                                                                      } ) != null )
                    {
                        continue;
                    }
                }

                // These stay 0 when there is no count record for the pair, and they end up on the
                // row that way.
                int requiredTrainingCount = 0;
                int successfulTrainingCountToDate = 0;

                if ( requiredTrainingsCounts.FirstOrDefault() != null )
                {
                    // Looks for the required-count record of this employee and training, matched
                    // by the two InternalIds in the same way as the disabled lookup.
                    var employeeTrainingReqCount = requiredTrainingsCounts.FirstOrDefault( r =>
                                                                                              {
                                                                                                  var employeeNotLongerRequiring = r.Employee.InternalId;

                                                                                                  if ( !employeeNotLongerRequiring.Equals( employee.InternalId ) )
                                                                                                  {
                                                                                                      return false;
                                                                                                  }

                                                                                                  return r.Training.InternalId.Equals( trg.InternalId );
                                                                                              } );

                    // Short-circuit evaluation means MetRequiredAttendanceCount runs only when a
                    // record exists, and it fills both counts. If the count is met, the relation
                    // leaves the main result. If it is not met, the filled counts still reach the
                    // row further down.
                    if ( ( employeeTrainingReqCount != null ) && ( requiredTrainingHelper.MetRequiredAttendanceCount( employeeTrainingReqCount, out requiredTrainingCount, out successfulTrainingCountToDate ) ) )
                    {
                        // The excluded row is built by the helper straight from the relation, not
                        // by the employment-based building below. A null result is dropped from
                        // both lists.
                        EmployeeTrainingsData newRequiredTrainingViewModel = requiredTrainingHelper.GetDataFrom( relEmplTr );
                        // Do not process null entities
                        if (newRequiredTrainingViewModel == null)
                        {
                            continue;
                        }

                        excludedByRequiredCount.Add(newRequiredTrainingViewModel);

                        continue;
                    }
                }

                // Virtual, so a derived fetcher can supply another version. A null-entity result
                // means the relation produces no row.
                TrainingVersion tv = this.GetTrainingVersion( trg );
                // Do not process null entities
                if ( BaseEntity.IsNullEntity( tv ) )
                {
                    continue;
                }

                // The row is only added to the helper if the person has employments and a current
                // employment is found.
                var cvData = new EmployeeTrainingsData();
                cvData.Employee = employee;

                // Reads the person from the cache only. LINQ First fails if the cache returns
                // nothing.
                var q = cvData.Employee.Person.ToQuery().With( QueryStrategy.CacheOnly );
                cvData.Person = q.First();

                // We need the Trainee role within the organisation
                if ( cvData.Person.Employments.FirstOrDefault() != null )
                {
                    // A person with no employments at all falls past this block, so the relation
                    // produces no row.
                    Employment employment = null;
                    try
                    {
                        // Takes the person's active employments in the trainee role from the
                        // cache, then picks the first whose window contains now, with both ends
                        // inclusive. Any exception here switches to the person's general current
                        // employment.
                        var eq = cvData.Person.Employments.Where( empl => empl.RoleInOrganisation.InternalId.Equals( GUIDsSetupForDefaultValues.TraineeRoleGUID ) ).Where( empl => empl.Status == (int)BaseEntity.EntityStatus.Active ).ToQuery().With( QueryStrategy.CacheOnly );
                        var employmentList = eq.ToList();
                        employment = employmentList.Where( emp => now >= emp.EffectiveFrom && now <= emp.EffectiveTo ).FirstOrDefault();
                    }
                    catch
                    {
                        employment = cvData.Person.GetCurrentEmployeeEmployment( m_PreFetcher.EntityManager, QueryStrategy.CacheOnly );
                    }

                    // Without a current employment the relation is dropped entirely.
                    if ( employment == null )
                    {
                        continue;
                    }

                    cvData.Employment = employment;
                    cvData.Organisation = employment.Organisation;

                    // The supervisor is set only when it is neither null nor a null entity;
                    // otherwise the row keeps its default.
                    if ( ( employment.Supervisor != null ) && ( !employment.Supervisor.EntityAspect.IsNullEntity ) )
                    {
                        cvData.Supervisor = employment.Supervisor;
                    }

                    // The head person is copied only when both the organisation and its head
                    // person are real entities.
                    if ( (!BaseEntity.IsNullEntity( cvData.Organisation )) && (!BaseEntity.IsNullEntity( cvData.Organisation.HeadPerson )) )
                    {
                        cvData.HeadPerson = cvData.Organisation.HeadPerson;
                    }

                    cvData.TrainingVersion = tv;

                    // NextDue starts at the version's EffectiveFrom. It becomes today's date, with
                    // the time dropped, only when that date is the empty date and the version runs
                    // from the EmptyDate year to the MaxDate year.
                    cvData.NextDue = tv.EffectiveFrom;
                    if ( ( global::DordaDor.Core.Defines.IsEmptyDate( cvData.NextDue ) ) && ( tv.EffectiveFrom.Year.Equals( global::DordaDor.Core.Defines.EmptyDate.Year ) ) && ( tv.EffectiveTo.Year.Equals( global::DordaDor.Core.Defines.MaxDate.Year ) ) )
                    {
                        cvData.NextDue = now.Date;
                    }

                    // The curriculum is optional; without one, every curriculum field on the row
                    // keeps its default.
                    Curriculum currCv = relEmplTr.Curriculum;

                    if ( !BaseEntity.IsNullEntity( currCv ) )
                    {
                        cvData.Curriculum = currCv;
                        cvData.CurriculumName = currCv.Name;
                        cvData.CurriculumParentFullPath = currCv.FullPath;
                        cvData.NamesOfReferencedCurriculums = relEmplTr.ReferencedCurriculumNames;

                        // Uses the curriculum's Current version, and its fields are copied only
                        // when it is a real entity.
                        CurriculumVersion currCvVersion = currCv.Current;
                        if ( !BaseEntity.IsNullEntity( currCvVersion ) )
                        {
                            cvData.CurriculumVersion = currCvVersion;
                            cvData.CurriculumVersionName = currCvVersion.Version;
                            cvData.CurriculumVersionEffectiveFrom = currCvVersion.EffectiveFrom;
                            cvData.CurriculumVersionEffectiveTo = currCvVersion.EffectiveTo;
                        }
                    }

                    // The same disabled lookup as before. It can only match when disabled
                    // trainings are included, because otherwise matching relations were already
                    // skipped, so IsDisabled is set only in that mode.
                    if ( disabledRequiredTrainings.FirstOrDefault() != null )
                    {
                        if ( disabledRequiredTrainings.FirstOrDefault( r =>
                                                                          {
                                                                              var employeeNotLongerRequiring = r.Employee.InternalId;

                                                                              if ( !employeeNotLongerRequiring.Equals( employee.InternalId ) )
                                                                              {
                                                                                  return false;
                                                                              }

                                                                              return r.Training.InternalId.Equals( trg.InternalId );
                                                                          } ) != null )
                        {
                            cvData.IsDisabled = true;
                        }
                    }

                    // Copied only when the date is present and not the empty date.
                    if ( relEmplTr.ToBeDoneDate != null )
                    {
                        if ( !global::DordaDor.Core.Defines.IsEmptyDate( relEmplTr.ToBeDoneDate.Value ) )
                        {
                            cvData.ToBeDoneDate = relEmplTr.ToBeDoneDate.Value;
                        }
                    }

                    // A manual next attendance that is present and not empty overrides NextDue.
                    // For example, a manual date set on the relation replaces the version's
                    // EffectiveFrom as the due date.
                    if ( relEmplTr.ManualNextAttendance != null )
                    {
                        if ( !global::DordaDor.Core.Defines.IsEmptyDate( relEmplTr.ManualNextAttendance.Value ) )
                        {
                            cvData.ManualNextAttendance = relEmplTr.ManualNextAttendance.Value;
                            if ( !global::DordaDor.Core.Defines.IsEmptyDate( relEmplTr.ManualNextAttendance.Value ) )
                            {
                                cvData.NextDue = relEmplTr.ManualNextAttendance.Value;
                            }
                        }
                    }

                    // These are either the values filled by MetRequiredAttendanceCount when the
                    // count was not met, or the initial zeros.
                    cvData.RequiredTrainingCount        = requiredTrainingCount;
                    cvData.SuccessfulTrainingCountToDate = successfulTrainingCountToDate;

                    // If due date of training has expired set it to now since we issued it today
                    requiredTrainingHelper.ResetDueOnTrainingExpiry( trg, ref cvData );

                    helper.Add( cvData );
                }
            }

            // Replaces the empty list assigned at the start, and the helper is cleared once the
            // rows have been read.
            resultList = helper.GetAllEmployeeTrainingsData();
            helper.Clear();
        }

        /// <summary>
        /// Gets the training version of the <see cref="Training"/>. This implementation returns the version in Use.
        /// </summary>
        /// <param name="training">The training.</param>
        /// <returns></returns>
        protected internal virtual TrainingVersion GetTrainingVersion( Training training )
        {
            // A null-entity training gives null; otherwise the version in use is returned. The
            // derived fetcher overrides this to allow a fallback version.
            if ( BaseEntity.IsNullEntity( training ) )
            {
                return null;
            }

            return training.VersionInUse;
        }

        /// <summary>
        /// Fetches a list of <see cref="DueTrainings.DueTrainingsStruct"/> structs, containing a list of TrainingVersions for every Employee.
        /// </summary>
        /// <param name="dues">The dues.</param>
        [Obsolete]
        public void Fetch( out IList<DueTrainings.DueTrainingsStruct> dues ) 
        {
            // Obsolete path: it keeps no progress, no filter and no status test, and returns
            // versions in use grouped by employee.
            dues = new List<DueTrainings.DueTrainingsStruct>();

            m_PreFetcher.PreFetch();

            if ( !( m_PreFetcher is AllEmployeesRequiredTrainingsPreFetcher ) )
            {
                throw new InvalidOperationException( ErrorMessages.PE_WrongFetcherUsed );
            }

            var fetcher = m_PreFetcher as AllEmployeesRequiredTrainingsPreFetcher;
            IList<Employee> allEmployees = fetcher.Employees;

            // Runs a cache-only query over the pre-fetched employees and keeps those whose
            // Trainings collection is not null.
            var queryAll = allEmployees.ToQuery().With( IdeaBlade.EntityModel.QueryStrategy.CacheOnly );
            var allEmployeesRequiredTrainings = queryAll.Where( e => e.Trainings != null );
            IList<Employee> allEmployeesRequiredTrainingList = allEmployeesRequiredTrainings.ToList();

            foreach ( Employee en in allEmployeesRequiredTrainingList )
            {
                IList<TrainingVersion> trainingVersions = new List<TrainingVersion>();

                IList<RelEmployeeTraining> requiredTrainings = en.Trainings;
                foreach ( RelEmployeeTraining requiredTraining in requiredTrainings )
                {
                    // Relations with no training, or with a training that has no version in use,
                    // add nothing.
                    Training tr = requiredTraining.Training;
                    if ( tr != null )
                    {
                        TrainingVersion tv = tr.VersionInUse;
                        if ( tv != null )
                        {
                            trainingVersions.Add( tv );
                        }
                    }
                }

                // Employees with no version in use are left out of the result.
                if ( trainingVersions.Count != 0 )
                {
                    var dueTrainings = new DueTrainings.DueTrainingsStruct();
                    dueTrainings.m_Employee = en;
                    dueTrainings.m_DueVersions = trainingVersions;

                    dues.Add( dueTrainings );
                }
            }
        }

        /// <summary>
        /// Fetches a list of <see cref="DueTrainings.DueTrainingsStruct"/> structs, containing a list of TrainingVersions and a dictionary 
        /// containing a key,value pair, which key represents the Guid and the value the missing Due and LastSuccessfulAttended dates of the Training, for every Employee.
        /// </summary>
        /// <param name="dues">The dues.</param>
        /// <param name="duesEx">The dues calculated after attendences.</param>
        [Obsolete]
        public void Fetch( out IList<DueTrainings.DueTrainingsStruct> dues, out IDictionary<Guid, IDictionary<Guid, DueTrainings.DueTrainingsWithDates>> duesEx ) 
        {
            // Like the overload above, but it also builds a map from employee InternalId to a map
            // from version InternalId to an entry with both dates still empty.
            dues = new List<DueTrainings.DueTrainingsStruct>();
            duesEx = new Dictionary<Guid, IDictionary<Guid, DueTrainings.DueTrainingsWithDates>>();

            m_PreFetcher.PreFetch();

            if ( !( m_PreFetcher is AllEmployeesRequiredTrainingsPreFetcher ) )
            {
                throw new InvalidOperationException( ErrorMessages.PE_WrongFetcherUsed );
            }

            var fetcher = m_PreFetcher as AllEmployeesRequiredTrainingsPreFetcher;
            IList<Employee> allEmployees = fetcher.Employees;

            var queryAll = allEmployees.ToQuery().With( IdeaBlade.EntityModel.QueryStrategy.CacheOnly );
            var allEmployeesRequiredTrainings = queryAll.Where( e => e.Trainings != null );
            IList<Employee> allEmployeesRequiredTrainingList = allEmployeesRequiredTrainings.ToList();

            foreach ( Employee en in allEmployeesRequiredTrainingList )
            {
                IList<TrainingVersion> trainingVersions = new List<TrainingVersion>();
                IDictionary<Guid,DueTrainings.DueTrainingsWithDates> trainingVersionsEx = new Dictionary<Guid, DueTrainings.DueTrainingsWithDates>();

                IList<RelEmployeeTraining> requiredTrainings = en.Trainings;
                foreach ( RelEmployeeTraining requiredTraining in requiredTrainings )
                {
                    Training tr = requiredTraining.Training;
                    if ( tr != null )
                    {
                        TrainingVersion tv = tr.VersionInUse;
                        if ( tv != null )
                        {
                            trainingVersions.Add( tv );
                            var entry = new DueTrainings.DueTrainingsWithDates();
                            entry.m_TrainingVersion = tv;
                            // Both dates start as the empty date; they are not computed here.
                            entry.m_LastSuccessfulAttended = DordaDor.Core.Defines.EmptyDate;
                            entry.m_NextDue = DordaDor.Core.Defines.EmptyDate;
                            // Each employee may list a version only once. Two relations that lead
                            // to the same version in use for one employee throw SkillConException.
                            if ( !trainingVersionsEx.ContainsKey(tv.InternalId) )
                            {
                                trainingVersionsEx.Add( tv.InternalId, entry  );
                            }
                            else
                            {
                                throw new DordaDor.SkillCon.SkillConException( ErrorMessages.SE_DuplicateTrainingVersionsInRequiredTrainings );
                            }
                        }
                    }
                }

                if ( trainingVersions.Count != 0 )
                {
                    var dueTrainings = new DueTrainings.DueTrainingsStruct();
                    dueTrainings.m_Employee = en;
                    dueTrainings.m_DueVersions = trainingVersions;

                    dues.Add( dueTrainings );
                }

                // An employee is added only if at least one version was found, and only the first
                // map kept under an employee InternalId is retained.
                if ( (trainingVersionsEx.Count != 0) && ( ! duesEx.ContainsKey( en.InternalId ) ) )
                {
                    duesEx.Add( en.InternalId, trainingVersionsEx );
                }
            }
        }

        /// <summary>
        /// Builds one row for an employee, curriculum version and training version from cached
        /// data. It returns null when the employee has no trainee-role employment whose window
        /// contains now.
        /// </summary>
        private EmployeeTrainingsData CreateEmployeeTrainingsData( Employee employee, CurriculumVersion cv, TrainingVersion tv ) 
        {
            var cvData = new EmployeeTrainingsData();

            // The employee is read again through a cache-only query. Person then uses First, which
            // fails if the cache holds no person.
            var q = employee.ToQuery().With( QueryStrategy.CacheOnly );
            cvData.Employee = q.FirstOrDefault();

            var pq = cvData.Employee.Person.ToQuery().With( QueryStrategy.CacheOnly );
            cvData.Person = pq.First();

            // We need the Trainee role within the organisation
            var eq = cvData.Person.Employments.Where( empl => empl.RoleInOrganisation.InternalId.Equals( GUIDsSetupForDefaultValues.TraineeRoleGUID ) ).ToQuery().With( QueryStrategy.CacheOnly );
            var employmentList = eq.ToList();

            // The current date comes through the employee's own entity manager, not the
            // pre-fetcher's.
            var now = SysConfig.GetCurrentDate( employee.EntityAspect.EntityManager );
            // The window test includes both ends; unlike the main Fetch, the employments here are
            // not filtered by Active status.
            Employment employment = employmentList.Where( emp => now >= emp.EffectiveFrom && now <= emp.EffectiveTo ).FirstOrDefault();
            if ( employment == null )
            {
                return null;
            }

            cvData.Employment = employment;
            cvData.Organisation = employment.Organisation;

            if ( ( employment.Supervisor != null ) && ( !employment.Supervisor.EntityAspect.IsNullEntity ) )
            {
                cvData.Supervisor = employment.Supervisor;
            }

            if ( (!BaseEntity.IsNullEntity( cvData.Organisation )) && (!BaseEntity.IsNullEntity( cvData.Organisation.HeadPerson )) )
            {
                cvData.HeadPerson = cvData.Organisation.HeadPerson;
            }

            cvData.CurriculumVersion = cv;
            cvData.TrainingVersion = tv;

            var entityManager = cvData.Employee.EntityAspect.EntityManager;

            // Finds an active relation between this employee and the version's training that has a
            // curriculum. Only its referenced curriculum names are copied onto the row.
            var reqTrainings = from ret in entityManager.GetQuery<RelEmployeeTraining>().With( QueryStrategy.CacheOnly )
                               where ret.Status == (int)BaseEntity.EntityStatus.Active
                               where ( ret.Employee.InternalId.Equals( cvData.Employee.InternalId ) )
                               where ( ret.Training.InternalId.Equals( tv.Training.InternalId ) )
                               where ( ret.Curriculum != null )
                               select ret;

            RelEmployeeTraining relEmplTr = reqTrainings.FirstOrDefault();
            // When no relation is found, the row is returned without referenced curriculum names.
            if ( !BaseEntity.IsNullEntity( relEmplTr ) )
            {
                cvData.NamesOfReferencedCurriculums = relEmplTr.ReferencedCurriculumNames;
            }


            return cvData;
        }
    }
}

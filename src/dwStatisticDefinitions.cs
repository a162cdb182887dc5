/*
 * Holds the names of two SQL functions used to filter required and due trainings by training type,
 * plus the kinds of statistic definitions. Training-percentage kinds are numbered from 100 and
 * employee-percentage kinds from 200.
 */
namespace DomainModel
{
    public class dwStatisticDefinitions 
    {
        public dwStatisticDefinitions()
        {}
        #region SQLFunction_Definitions
        /// <summary>
        /// These database function names are visible only within the assembly.
        /// </summary>
        internal static readonly string s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType = "fn__dwRequiredTrainingFilterBySPQueryTrainingType";
        internal static readonly string s_SqlFunction_dwDueTrainingFilterBySPQueryTrainingType = "fn__dwDueTrainingFilterBySPQueryTrainingType";
        #endregion

        /// <summary>
        /// The explicit numbers fix each kind's value regardless of declaration order.
        /// </summary>
        public enum StatisticDefinitionType
        {
	        TrainingPercentageBySupervisorOveralls = 100,
	        TrainingPercentageBySupervisorAndOrganisations = 101,
            TrainingPercentageByOrganisation = 102,
            TrainingPercentageByHeadOveralls = 103,
            TrainingPercentageByHeadAndOrganisations = 104,
            TrainingPercentageByEmployee = 105,
            EmployeePercentageBySupervisorOveralls = 200,
            EmployeePercentageByHeadOveralls = 201,
            EmployeePercentageByHeadAndOrganisation = 202,
            EmployeePercentageBySupervisorAndOrganisation = 203,
        }
    }
}

/*
 * Declares an empty IdeaBlade entity type with just a parameterless constructor.
 */
using System.ServiceModel;
using DordaDor.SkillCon;
using DordaDor;
using DordaDor.SearchEngines.DataContracts;
using DordaDor.SearchEngines.ServiceContracts;

namespace DomainModel 
{
	public class ViewSearchTrainerWithTrainingDetail : IdeaBlade.EntityModel.Entity
	{
		public ViewSearchTrainerWithTrainingDetail()
		{
		}
	}
}

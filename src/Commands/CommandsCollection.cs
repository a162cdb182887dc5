/*
 * Keeps a static map from command names to their Guid ids, filled once by the static constructor,
 * and answers name lookups from it; a separate method returns a fixed list of employee-related
 * command ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DomainModel.Commands;

namespace DomainModel.Commands
{
  public static class CommandsCollection
  {
    private static IDictionary<String, Guid> m_Commands;

    /// <summary>
    /// Runs once, before the class is first used; Dictionary.Add throws if two commands share a
    /// CommandName, and that failure would surface when the type is first touched.
    /// </summary>
    static CommandsCollection()
    {
      m_Commands = new Dictionary<string, Guid>();

      if (m_Commands.Count == 0)
      {
        m_Commands.Add(CreateOrganisation.CommandName, CreateOrganisation.CommandID);
        m_Commands.Add(EditOrganisation.CommandName, EditOrganisation.CommandID);
        m_Commands.Add(DeleteOrganisation.CommandName, DeleteOrganisation.CommandID);

        m_Commands.Add(CreateTrainingGroup.CommandName, CreateTrainingGroup.CommandID);
        m_Commands.Add(EditTrainingGroup.CommandName, EditTrainingGroup.CommandID);
        m_Commands.Add(DeleteTrainingGroup.CommandName, DeleteTrainingGroup.CommandID);
      }
    }

    public static IList<String> GetAllCommandsNames()
    {
      // Returns a new list of the keys, so callers can change it without affecting the map.
      IList<String> retVal = m_Commands.Keys.ToList<string>();
      return retVal;
    }

    public static Guid GetCommandId(String name)
    {
      if (m_Commands.ContainsKey(name))
      {
        Guid retVal     = m_Commands[name];
        return retVal;
      }
      // Unknown names give Guid.Empty instead of an exception, and the match is case-sensitive, so
      // a name that differs only in letter case also gives Guid.Empty.
      return Guid.Empty;

    }

    /// <summary>
    /// Builds a new list on each call; none of these ids are in the name map, so GetCommandId
    /// cannot return them.
    /// </summary>
    public static IList<Guid> GetAllPersonEmployeeCommandIds()
    {
      IList<Guid> retVal = new List<Guid>
        {
          ManageEmployeePersonalData.CommandID,
          ManageEmployeeCommunicationMedium.CommandID,
          ManageEmployments.CommandID,
          ManageIssueTracking.CommandID, 
          ManageAttachments.CommandID, 
          ManageEmployeeCurriculum.CommandID, 
          ManageEmployeeRequiredTraining.CommandID,
          ManageEmployeeTrainingHistory.CommandID, 
          ManageEmployeeDueTraining.CommandID
        };

      return retVal;
    }

  }
}

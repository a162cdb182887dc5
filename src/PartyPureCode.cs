namespace DomainModel
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using IdeaBlade.EntityModel;
  using DordaDor.Core;
  using DordaDor.SkillCon;
  using IdeaBlade.Core;

  public partial class Party : IExpirable
  {
    /// <summary>
    /// Party can only be used through its subclasses. This factory exists solely to reject direct
    /// creation, and it always throws.
    /// </summary>
    private static Party Create(EntityManager manager, String id, String name)
    {
      throw new NotImplementedException(DomainModel.Resources.ErrorMessages.PE_PartyIsAnAbstractClass);
    }

    public override BaseEntity.EntityStatus GetEntityStatus()
    {
      // This is a direct cast with no range check. A Status value outside EntityStatus yields an
      // undefined enum value rather than an error.
      EntityStatus status = (EntityStatus) this.Status;
      return status;
    }

    /// <summary>
    /// creates a list of Parties that are:
    /// current
    /// of the specified type
    /// </summary>
    public static IList<T> GetParties<T>(DomainModelEntityManager entMgr)
      where T : Party
    {
      IList<T> parties = new List<T>();
      // A null manager gives an empty list instead of throwing.
      if (entMgr != null)
      {
        // ToList runs the query over every Party and loads them all. The type and status filters
        // below run in memory, not in the database.
        IList<Party> all = entMgr.Parties.ToList ();
        foreach (Party p in all)
        {
          if (p is T)
            if (p.GetEntityStatus () != EntityStatus.Deleted)
            {
              var t = p as T;
              if (t != null)
                parties.Add (t);
            }
        }
      }
      return parties;
    }

    /// <summary>
    /// Create and add a new TelephoneNumber object to the Telephone Numbers collection in this Party entity 
    /// The Creator method in the TelephoneNumber will check required fields and DordaDorManager
    /// </summary>
    public TelephoneNumber AddTelephoneNumber(PhoneNumberType phoneType, String phoneNumber)
    {
      // The new number is linked to this party and added to the same EntityManager.
      // TelephoneNumber.Create handles validation.
      TelephoneNumber tn = TelephoneNumber.Create(this.EntityAspect.EntityManager, this, phoneType, phoneNumber);
      return tn;
    }

    /// <summary>
    /// Create and add a new Address object to the Addresses collection in this Party entity
    /// The Creator method in the Address entity will validate
    /// </summary>
    public Address AddAddress(AddressType addressType, String street, String areaCode, String city)
    {
      return Address.Create(this.EntityAspect.EntityManager, this, addressType, street, areaCode, city);
    }

    /// <summary>
    /// Create and add a new EmailAddress object to the EmailAddresses collection in this Party entity
    /// The Creator method in the EmailAddress entity will validate
    /// </summary>
    public EmailAddress AddEmail(EmailAddressType emailType, String emailAddress)
    {
      return EmailAddress.Create(this.EntityAspect.EntityManager, this, emailType, emailAddress);
    }

    /// <summary>
    /// Returns this Persons preferred email address
    /// </summary>
    public EmailAddress GetEmailAddress()
    {
      // The default e-mail wins when it is set. Otherwise the first active address is returned, or
      // null when there is none.
      if(!IsNullEntity(this.DefaultEmailAddress))
        return this.DefaultEmailAddress;
      else
        return this.EmailAddresses.FirstOrDefault();
    }

    /// <summary>
    /// Add a role to a party, a role can only be assigned once
    /// </summary>
    public PartyRole AddRole(BaseRole role, TimeRange effectivity)
    {
      // With no active roles there is nothing to compare, so the new role is created directly.
      if ((PartyRoles != null) && (PartyRoles.FirstOrDefault() != null))
      {
        // Duplicates are detected with BaseRole.Equals against active assignments only. An
        // inactive assignment of the same role does not block a new one.
        IEnumerable<PartyRole> colPartyRoles = PartyRoles.Where(pr => pr.BaseRole.Equals(role));
        if (colPartyRoles.FirstOrDefault() != null)
          throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_PartyHasBeenAssignedToThisRole + role.Name);
      }
      return PartyRole.Create(this.EntityAspect.EntityManager, this, role, effectivity);
    }

    /// <summary>
    /// Get the PartyRole (which has a given point) for a given role
    /// </summary>
    public PartyRole GetRole(BaseRole role)
    {
      PartyRole result = null;
      if ((PartyRoles != null) && (PartyRoles.FirstOrDefault() != null))
      {
        // Matching here is by RoleId against role.InternalId, unlike AddRole, which uses Equals. A
        // null role throws when the filter is evaluated on a non-empty list.
        IEnumerable<PartyRole> colPartyRoles = PartyRoles.Where(pr => pr.RoleId == role.InternalId);
        result = colPartyRoles.FirstOrDefault();
        if (result != null)
          return result;
      }
      // This returns null when the party has no active assignment of the role.
      return result;     
    }

    /// <summary>
    /// Get the PartyRole which has the TrainerRole
    /// </summary>
    public PartyRole GetPartyRoleTrainer()
    {
      // This returns null when the party has no active trainer role. The training methods below
      // turn that into a ValidationException.
      return GetRole(RoleTrainer.GetTrainerRole(this.EntityAspect.EntityManager));
    }

    /// <summary>
    /// add a training to the trainings offered
    /// </summary>
    public void AddTrainingOffered(Training training)
    {
      PartyRole partyRole = GetPartyRoleTrainer();
      if (partyRole == null)
        throw new ValidationException(String.Format(DomainModel.Resources.ErrorMessages.SE_OrganisationPerson0NotHavingATrainerRole, this.Name));
      partyRole.AddOffersTraining(training);
    }

    /// <summary>
    /// remove a training to the trainings offered
    /// </summary>
    public void RemoveTrainingOffered(Training training)
    {
      PartyRole pr = GetPartyRoleTrainer();
      if (pr == null)
        throw new ValidationException(String.Format(DomainModel.Resources.ErrorMessages.SE_OrganisationPerson0NotHavingATrainerRole, this.Name));
      OffersTrainings ot = pr.GetOfferedTraining(training);
      // EntityAspect.Delete marks the link for deletion in the entity manager. It is removed from
      // the database on the next save.
      ot.EntityAspect.Delete();
    }

    /// <summary>
    /// select trainings offered by this party
    /// </summary>
    public IList<Training> GetTrainingsOffered()
    {
      PartyRole pr = GetPartyRoleTrainer();
      if (pr == null)
        throw new ValidationException(String.Format(DomainModel.Resources.ErrorMessages.SE_OrganisationPerson0NotHavingATrainerRole, this.Name));
      IList<Training> lTrainings = pr.GetOfferedTrainings();
      return lTrainings;
    }

    public override String ToString ()
    {
      String result = String.Format ("{0}: {1}", this.GetType().Name, Name);
      return result;
    }

    /// <summary>
    /// implements IExpirable
    /// </summary>
    public DateTime GetExpiry()
    {
      // A missing expiry is reported as Defines.MaxDate, so comparisons treat the party as never
      // expiring.
      if (!ExpiryDate.HasValue)
        return Defines.MaxDate;
      else
        return ExpiryDate.Value;
    }

	#region Custom Functions access to protected functions
    /// <summary>
    /// we need to make a change in the base class and didn't want to run PostBuild
    ///
    /// </summary>
    protected override void Delete()
    {
      // The trainer check runs first. A party that still offers any training is refused before its
      // status is touched.
      PartyRole prTrainer = GetPartyRoleTrainer();
      if (prTrainer != null && prTrainer.GetOfferedTrainings().FirstOrDefault() != null)
      {
        throw new ValidationException(DomainModel
                                        .Resources
                                        .ErrorMessages
                                        .SE_TrainerOrganisatioStillOffersTrainingsCannotDelete);
      }
      // Deletion is soft: only Status changes, and the row stays in the entity manager and is
      // saved as a modification.
      Status = (int)EntityStatus.Deleted;
    }

    /// <summary>
    /// this one is duplicated from BaseEntity because we need to call the 
    /// same code from another assembly and we don't want to run these checks
    /// an additional time
    /// </summary>
    protected bool IDHasChanges(Party pt)
    {
      // An Added entity always counts as having a changed ID, because no original value exists.
      if (pt.EntityAspect.EntityState == EntityState.Added)
        return true;
      // Unchanged, Deleted and Detached entities report no change without reading the original
      // value.
      if (pt.EntityAspect.EntityState != EntityState.Modified)
        return false;
      Object original = pt.GetRawPropertyValue(PropertyMetadata.ID, EntityVersion.Original);
      // The comparison is the current ID against the Original version. A null current ID throws
      // here.
      if (!pt.ID.Equals(original))
        return true;
      return false;
    }
    #endregion
    #region clean up onget
    [AfterGet("TelephoneNumbers")]
      public void AfterGetTelephoneNumbers(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<
  Party, IdeaBlade.EntityModel.RelatedEntityList<TelephoneNumber>> args)
      {
        if (args != null && args.Value != null)
        {
          // The list is filtered by IsActive and copied. Reusing ListReference keeps additions
          // through the returned list linked to this party's relation.
          List<TelephoneNumber> lActive = args.Value.Where (tn => IsActive (tn)).ToList();
          IdeaBlade.EntityModel.ListEntityReference<TelephoneNumber> lr = args.Value.ListReference;
          RelatedEntityList<TelephoneNumber> ltn =
            new RelatedEntityList<TelephoneNumber>(lActive, lr);
          // Replacing args.Value changes what every caller of the property sees. The list the
          // manager holds is left unchanged.
          args.Value = ltn;
        }
      }
    [AfterGet("EmailAddresses")]
      public void AfterGetEmailAddresses(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<
  Party, IdeaBlade.EntityModel.RelatedEntityList<EmailAddress>> args)
      {
        if (args != null && args.Value != null)
        {
          List<EmailAddress> lActive = args.Value.Where (tn => IsActive (tn)).ToList();
          IdeaBlade.EntityModel.ListEntityReference<EmailAddress> lr = args.Value.ListReference;
          RelatedEntityList<EmailAddress> ltn =
            new RelatedEntityList<EmailAddress> (lActive, lr);
          args.Value = ltn;
        }
      }
    [AfterGet ("Addresses")]
      public void AfterGetAddresses(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<
  Party, IdeaBlade.EntityModel.RelatedEntityList<Address>> args)
      {
        if (args != null && args.Value != null)
        {
          List<Address> lActive = args.Value.Where (tn => IsActive (tn)).ToList();
          IdeaBlade.EntityModel.ListEntityReference<Address> lr = args.Value.ListReference;
          RelatedEntityList<Address> ltn =
            new RelatedEntityList<Address> (lActive, lr);
          args.Value = ltn;
        }
      }
    [AfterGet ("PartyRoles")]
      public void AfterGetPartyRoles(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<
  Party, IdeaBlade.EntityModel.RelatedEntityList<PartyRole>> args)
      {
        if (args != null && args.Value != null)
        {
          List<PartyRole> lActive = args.Value.Where (tn => IsActive (tn)).ToList();
          IdeaBlade.EntityModel.ListEntityReference<PartyRole> lr = args.Value.ListReference;
          RelatedEntityList<PartyRole> ltn =
            new RelatedEntityList<PartyRole> (lActive, lr);
          args.Value = ltn;
        }
      }
    [AfterGet ("TrackingDetails")]
      public void AfterGetTrackingDetails(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<
  Party, IdeaBlade.EntityModel.RelatedEntityList<TrackingDetail>> args)
      {
        if (args != null && args.Value != null)
        {
          List<TrackingDetail> lActive = args.Value.Where (tn => IsActive (tn)).ToList();
          IdeaBlade.EntityModel.ListEntityReference<TrackingDetail> lr = args.Value.ListReference;
          RelatedEntityList<TrackingDetail> ltn =
            new RelatedEntityList<TrackingDetail> (lActive, lr);
          args.Value = ltn;
        }
      }
    #endregion
  }
}

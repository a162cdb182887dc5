using System;

namespace DomainModel
{
    /// <summary>
    /// Fixed keys of the rows a fresh database ships with (Database/DefaultRows.json). The code finds
    /// these rows by key, never by name. Every public field is a static Guid: BaseEntity.IsKeyPredefined
    /// reads them all by reflection.
    /// </summary>
    public static class GUIDsSetupForDefaultValues
    {
        // Users (AppUser): the default system user and the two users kept out of the user lists
        public static readonly Guid SysUserGUID = new Guid("de661a20-3c48-4f29-8ee1-17f01b06d06d");
        public static readonly Guid HRSystemGUID = new Guid("861b7c8c-a7d2-48b1-9962-0745e6f3dc0c");
        public static readonly Guid SimulatedUserGUID = new Guid("ed9848c4-b31f-4630-be40-0d56967fd5b5");

        // Roles in an organisation (RoleTrainee, RoleTrainer, RoleSupervisor, RoleHeadOfDepartment)
        public static readonly Guid TraineeRoleGUID = new Guid("b50b7867-fa2b-4bee-a7ec-72881c27a44e");
        public static readonly Guid TrainerRoleGUID = new Guid("ddf21950-98b0-4cbc-b406-0d90e30a81f3");
        public static readonly Guid SupervisorRoleGUID = new Guid("e712a5eb-eb20-4f07-a6f4-ced4a1eb2fc6");
        public static readonly Guid HeadOfDepartmentRoleGUID = new Guid("e6a1e17f-4f99-41b9-8677-9cd368c71900");

        // Organisation types (OrganisationType Department, InstitutionType training organisation)
        public static readonly Guid OrgTypeDepartmentGUID = new Guid("08645852-ef64-4040-b8d2-d20561b73bb0");
        public static readonly Guid InstTypeTrainingOrgGUID = new Guid("a6e01409-40ca-4027-8634-76e146f2e3e6");

        // Appointment status types (AppointmentStatusType)
        public static readonly Guid AppointmentStatusScheduledGUID = new Guid("42a3fd7a-4ca2-4fed-89b3-6edd901f94fb");
        public static readonly Guid AppointmentStatusInvitedGUID = new Guid("79dce53b-99f9-4cba-bc20-2aacfbe0c910");
        public static readonly Guid AppointmentStatusSuccessfulGUID = new Guid("8d7be35b-f715-49b4-8b10-c1afc834b347");
        public static readonly Guid AppointmentStatusFailedGUID = new Guid("1f2783c7-139a-4c6f-8694-e9387506d9e8");
        public static readonly Guid AppointmentStatusAbsentGUID = new Guid("bc1feb9e-945c-4cbc-8297-90e1ffaaf56b");

        // Attendance type E-Learning (AttendanceType)
        public static readonly Guid AttendanceTyeELearningGUID = new Guid("d0f562dc-bad8-49a4-a836-d537194a06ab");

        // Contact types (AddressType, EmailAddressType, PhoneNumberType): the default one and the one appointments use
        public static readonly Guid DefaultAddressTypeGUID = new Guid("13f56b59-8a94-48f1-ab40-19e66170759e");
        public static readonly Guid AppointmentAddressTypeGUID = new Guid("4b3a4c61-2f54-4c74-8cb0-e6684f544cd1");
        public static readonly Guid DefaultEmailTypeGUID = new Guid("192e5541-e37a-496d-a636-4264dc5dca14");
        public static readonly Guid AppointmentEmailTypeGUID = new Guid("0d07d14c-06ce-468a-a06c-7fd5ff4508cb");
        public static readonly Guid DefaultPhoneTypeGUID = new Guid("7b5583a4-7330-4be7-9388-3f2546d7abcc");
        public static readonly Guid AppointmentPhoneTypeGUID = new Guid("0b805455-a585-438e-9221-ffd7a8e89686");

        // Salutations (Salutation)
        public static readonly Guid SalutationMrGUID = new Guid("e1487df9-ee69-44ff-a8de-faf567c16065");
        public static readonly Guid SalutationMrsGUID = new Guid("0e6cab4b-f95d-40ef-8b69-0f702baf7833");
        public static readonly Guid SalutationMsGUID = new Guid("f7a4b1cf-9718-49e6-9419-4635688a40f9");

        // Template types (TemplateType)
        public static readonly Guid TemplateTypePerAppointmentGUID = new Guid("7fa4c6cd-bd49-46fa-9ebd-5564f58f27f7");
        public static readonly Guid TemplateTypePerAttendantGUID = new Guid("793d7c07-e30d-4599-a638-7da033407279");
        public static readonly Guid TemplateTypeCertificateGUID = new Guid("cb1fec97-e631-4b75-914c-7a4aa89a0f46");
        public static readonly Guid TemplateTypeAnnouncementGUID = new Guid("a0df0139-9540-449a-b637-ac91859877c2");

        // The root training group (TrainingGroup) and the requirement id settings (ReqIdConfig)
        public static readonly Guid RootTrainingGroupGUID = new Guid("6f097b1b-be83-4273-99e3-ab2307af4f19");
        public static readonly Guid ReqIdConfigGuid = new Guid("010923ba-6b39-4a82-b714-d4e27f130f2c");

        // System settings (SysConfig)
        public static readonly Guid VersionLeadTimeInDaysGUID = new Guid("791e92ed-841b-4050-a8a2-f0f85175c40f");
        public static readonly Guid DueLeadTimeInDaysGUID = new Guid("8629fb96-aa32-43c5-8dfb-d7fedf6acf12");
        public static readonly Guid SimulatedSystemDateGUID = new Guid("e76a27bf-68e0-4560-a569-895c96b6c2b8");
        public static readonly Guid MaxAttachedFileSizeInMBGUID = new Guid("8fbf4044-82e6-4e9f-b460-1f7f82184d16");
        public static readonly Guid FullDayApptStartTimeGUID = new Guid("4ac8eb01-357e-44ad-bc27-47c3ecf7bbaa");
        public static readonly Guid FullDayApptEndTimeGUID = new Guid("8daedefd-5bd3-4e9f-98fa-16b53af050fa");
        public static readonly Guid SMTPHostGUID = new Guid("f7614081-75eb-4e43-8018-54bbeccf3a44");
        public static readonly Guid SMTPPortGUID = new Guid("714080d8-f6ff-4a7f-9ce8-a8763f87ba15");
        public static readonly Guid SMTPUserNameGUID = new Guid("07de10b3-9de0-4a42-af8b-f9391343a705");
        public static readonly Guid SMTPPasswordGUID = new Guid("7a9e54d0-2e2f-418a-b507-80b18b972f68");
        public static readonly Guid SMTPUseSSLGUID = new Guid("31e1c7a5-c609-4eec-9d93-704ff47e711a");
        public static readonly Guid SMTPUseDefaultCredentialsGUID = new Guid("5c0fd398-e97c-4449-b8d1-eb9eeb2e5f58");
        public static readonly Guid CryptoKeyGUID = new Guid("abced649-d4da-411a-81e8-e8caf7a0f18d");
        public static readonly Guid CryptoInitVectorGUID = new Guid("f053bf8e-490c-485d-be51-dab51fda06a6");
        public static readonly Guid ActiveEmployeesCountGuid = new Guid("598c8b57-e016-4e33-ad21-fcd077ded8ec");

        // Data warehouse setting (dwSysConfig) holding the production database name; created on first use
        public static readonly Guid dwProductionDBGuid = new Guid("743ecfff-8134-4c4d-8074-ee14ee2dade6");
    }
}

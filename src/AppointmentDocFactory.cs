namespace DomainModel
{
    public class AppointmentDocFactory
    {
        /// <summary>
        /// Picks the concrete document class by comparing the template's type id against three
        /// fixed GUIDs; each branch hands the same appointment, attendant list and template to its
        /// constructor, and this method does not check those arguments.
        /// </summary>
        public static AppointmentDocTemplate CreateDocument(TemplateDefinition templateDefinition, Appointment appointment, System.Collections.Generic.IList<RelAppointmentEmployee> attendantList)
        {
            // Only the template is validated here, because its type id decides the result; a
            // null-entity template fails before TemplateType is read.
            if (BaseEntity.IsNullEntity(templateDefinition))
                throw new System.ArgumentNullException("templateDefinition");

            System.Guid templateTypeId = templateDefinition.TemplateType.InternalId;
            AppointmentDocTemplate ret = null;

            // The per-attendant template type maps to an invitation document.
            if (templateTypeId.Equals(DomainModel.GUIDsSetupForDefaultValues.TemplateTypePerAttendantGUID))
            {
                ret = new AppointmentInvitation(appointment, attendantList, templateDefinition);
            }
            else if (templateTypeId.Equals(DomainModel.GUIDsSetupForDefaultValues.TemplateTypeCertificateGUID))
            {//Certificado
                ret = new AppointmentCertification(appointment, attendantList, templateDefinition);
            }
            else if (templateTypeId.Equals(DomainModel.GUIDsSetupForDefaultValues.TemplateTypePerAppointmentGUID))
            {//Lista de Asistentes 
                ret = new AppointmentAttendantList(appointment, attendantList, templateDefinition);
            }
            else
            {
                // Any other type id is rejected, with the template type's name as the exception
                // message.
                throw new System.NotSupportedException(templateDefinition.TemplateType.Name);
            }
            return ret;
        }
    }
}

/*
 * Rejects appointments that end after the date from SysConfig.GetCurrentDate while an employee
 * link carries a successful status, by throwing a validation exception. One overload checks a
 * single employee link, and the other scans every employee link of an appointment.
 */
using System;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Rules;
using DomainModel.Resources;

namespace DomainModel.Validation
{
    public class AppointmentValidator
    {
        public static void ValidateFutureSuccessfulAppointment(RelAppointmentEmployee appointmentEmployee)
        {
            DateTime currentDate = SysConfig.GetCurrentDate(appointmentEmployee.EntityAspect.EntityManager).Date;
            AppointmentStatusType status = appointmentEmployee.AppointmentStatus as AppointmentStatusType;
            // Links whose status is not an AppointmentStatusType, or is not successful, pass
            // without any date check.
            if (status == null)
                return;
            if (!status.IsSuccessful)
                return;

            Appointment appointment = appointmentEmployee.Appointment;
            // Only the date parts are compared, so an appointment ending later today passes, while
            // one ending tomorrow throws.
            if (appointment.EndDateTime.Date > currentDate)
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_FutureSuccessfulAppointment);
            }
        }

        public static void ValidateFutureSuccessfulAppointment(Appointment appointment)
        {
            DateTime currentDate = SysConfig.GetCurrentDate(appointment.EntityAspect.EntityManager).Date;
            if (appointment.EndDateTime.Date > currentDate)
            {
                foreach (RelAppointmentEmployee relAppEmp in appointment.Employees)
                {
                    AppointmentStatusType status = relAppEmp.AppointmentStatus as AppointmentStatusType;
                    if (status != null && status.IsSuccessful)
                    {
                        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_FutureSuccessfulAppointment);
                    }
                }
            }
        }
    }

}

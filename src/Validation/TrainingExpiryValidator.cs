/*
 * Rejects a training whose expiry date falls on or before the start of its earliest version by
 * throwing ValidationException; trainings with no, empty or maximum expiry date, or with no
 * version, pass.
 */
using DomainModel.Resources;
using DordaDor.Core;
using DordaDor.SkillCon;
using System.Linq;

namespace DomainModel.Validation
{
    public class TrainingExpiryValidator
    {
        private Training m_Training;

        #region Constructor

        public TrainingExpiryValidator(Training training)
        {
            m_Training = training;
        }

        #endregion

        #region Methods

        public void Validate()
        {
            if (m_Training.ExpiryDate == null ||
                DordaDor.Core.Defines.IsEmptyDate(m_Training.ExpiryDate.Value) ||
                DordaDor.Core.Defines.IsMaxDate(m_Training.ExpiryDate.Value))
            {
                return;
            }

            TrainingVersion firstVersion = m_Training.TrainingVersions.OrderBy(tv => tv.EffectiveFrom).FirstOrDefault();
            if (BaseEntity.IsNullEntity(firstVersion))
            {
                return;
            }

            // For example, a first version effective from 1 March throws for an expiry of 1 March
            // and passes for 2 March.
            if (m_Training.ExpiryDate <= firstVersion.EffectiveFrom)
            {
                throw new ValidationException(ErrorMessages.SE_InvalidTrainingExpiryDate);
            }
        }

        #endregion
    }
}

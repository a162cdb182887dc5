/*
 * Computes a recommended time range for a new training version. DoCalculate reloads the training
 * from the store, which overwrites its unsaved local changes. It then passes the training's
 * versions, sorted by effective start, to GetTimeRangeBasedOnReferenceRange and throws if no range
 * can be found.
 */
namespace DomainModel {
    using System.Collections.Generic;
    using System.Linq;
    using DordaDor.Core;
    using DordaDor.SkillCon;
    using DomainModel.Resources;

    public class VersionCalculatorForTraining : VersionCalculatorBase {
        private Training m_Training;

        protected Training Training => m_Training;

        public VersionCalculatorForTraining(Training training, TimeRange range)
            : base(range) {
            m_Training = training;
        }

        protected override TimeRange DoCalculate() {
            TimeRange timeRange = null;
            Training.EntityAspect.EntityManager.RefetchEntity(Training, IdeaBlade.EntityModel.MergeStrategy.OverwriteChanges);
            timeRange = ReferenceRange;
            List<IVersioning> list = new List<IVersioning>();
            var query = from tv in Training.TrainingVersions
                        orderby tv.EffectiveFrom
                        select tv;
            var versions = query.ToList();
            // Null entries are dropped and the rest are copied into a separate list, so clearing
            // versions afterwards leaves the list passed on intact.
            list = versions.Where(e => e != null).ToList<TrainingVersion>().Cast<IVersioning>().ToList();
            versions.Clear();
            if (!GetTimeRangeBasedOnReferenceRange(list, out timeRange)) {
                throw new CalculationException(ErrorMessages.SE_UnableToCalculateFromInputRange +
                    ReferenceRange.ToString());
            }
            return timeRange;
        }
    }
}
